using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Globalization;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using Windows.UI.Notifications;

namespace Tasks
{
    /// <summary>
    /// The background task that the maintenance trigger runs: it refreshes the live tile.
    /// </summary>
    public sealed class DateConvertorBackgroundTask : IBackgroundTask
    {
        /// <summary>
        /// Called by the system when the trigger fires.
        /// </summary>
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            UpdateEverything();
        }

        /// <summary>
        /// Stores the missing settings' defaults, then puts today's lines on the live tile.
        /// </summary>
        public static void UpdateEverything()
        {
            var values = ApplicationData.Current.LocalSettings.Values;
            // The Options pane casts both keys, and nothing else stores them before it opens.
            if (!values.ContainsKey("ShowHolidays"))
            {
                values["ShowHolidays"] = true;
            }
            if (!values.ContainsKey("HijriAdjustment"))
            {
                values["HijriAdjustment"] = 0;
            }
            var lines = GetDayLines(DateTime.Now, (bool)values["ShowHolidays"], (int)values["HijriAdjustment"]);

            var tile = TileUpdateManager.GetTemplateContent(TileTemplateType.TileWideText09);
            var texts = tile.GetElementsByTagName("text");
            texts[0].InnerText = lines[0];
            texts[1].InnerText = string.Join("، ", lines.Skip(1));
            TileUpdateManager.CreateTileUpdaterForApplication().Update(new TileNotification(tile));
        }

        /// <summary>
        /// A day's Jalali date as yyyy/MM/dd, then, when holidays are shown, the name of each
        /// holiday on it.
        /// </summary>
        public static List<string> GetDayLines(DateTime date, bool showHolidays, int hijriAdjustment)
        {
            var persian = new PersianCalendar();
            var hijri = new HijriCalendar { HijriAdjustment = hijriAdjustment };
            var lines = new List<string>
            {
                string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(date), persian.GetMonth(date), persian.GetDayOfMonth(date))
            };
            if (showHolidays)
            {
                foreach (var holiday in Holidays.getHolidays())
                {
                    Calendar calendar = holiday.Type == HolidayType.Persian ? persian : hijri;
                    if (calendar.GetMonth(date) == holiday.Month && calendar.GetDayOfMonth(date) == holiday.Day)
                    {
                        lines.Add(holiday.Name);
                    }
                }
            }
            return lines;
        }
    }
}
