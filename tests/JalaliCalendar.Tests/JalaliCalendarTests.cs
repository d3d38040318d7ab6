/*
 * Drives the app through the console host: Start sends output to a string, feeds each gesture as
 * an input line and launches App as Main does, so the printed screens can be matched. The settings
 * and the task registry are static and shared with the app, so the constructor empties the
 * settings before each test, and the tests run one at a time. The tests check the stored defaults
 * and the maintenance trigger, the day lines for fixed dates, the Options and About panes, and
 * suspension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tasks;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using Windows.UI.Notifications;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalaliCalendar.Tests
{
    public class JalaliCalendarTests
    {
        /// <summary>
        /// This is the same dictionary the app reads and writes, so the tests can set values before
        /// a start and check them after it.
        /// </summary>
        private readonly IDictionary<string, object> values = ApplicationData.Current.LocalSettings.Values;

        public JalaliCalendarTests()
        {
            values.Clear();
        }

        /// <summary>
        /// Starts the app as Main does and plays the gestures.
        /// </summary>
        private static string Start(params string[] gestures)
        {
            var screen = new StringWriter();
            Console.SetOut(screen);
            Console.SetIn(new StringReader(string.Join("\n", gestures)));
            Application.Start(p => new App());
            return screen.ToString();
        }

        /// <summary>
        /// Holidays are off, so this holds only today's date line.
        /// </summary>
        private static readonly string Today = DateConvertorBackgroundTask.GetDayLines(DateTime.Now, false, 0)[0];

        [Fact]
        public void StartStoresTheDefaultsShowsTodayAndRegistersTheTaskOnce()
        {
            // A task with this name is registered before the start, so the Single check below
            // fails if the start leaves two.
            new BackgroundTaskBuilder { Name = "JalaliCalendarDateConvertor", TaskEntryPoint = "Tasks.DateConvertorBackgroundTask" }.Register();

            var screen = Start();

            Assert.StartsWith("[MainPage]\n  " + Today, screen);
            Assert.Equal<object>(true, values["ShowHolidays"]);
            Assert.Equal<object>(0, values["HijriAdjustment"]);
            var task = Assert.Single(BackgroundTaskRegistration.AllTasks.Values, t => t.Name == "JalaliCalendarDateConvertor");
            var trigger = (MaintenanceTrigger)task.Trigger;
            Assert.Equal(15u, trigger.FreshnessTime);
            Assert.False(trigger.OneShot);
            // Cleared so that the check reads the tile written by the fired task and not one left
            // from the start.
            TileUpdater.Shown = null;
            task.Fire();
            Assert.Equal(Today, TileUpdater.Shown.Content.GetElementsByTagName("text")[0].InnerText);
        }

        [Theory]
        [InlineData("2026-03-21", true, 0, "1405/01/01", "نوروز")]
        [InlineData("2026-06-23", true, 1, "1405/04/02", "تاسوعای حسینی")]
        [InlineData("2026-03-21", false, 0, "1405/01/01")]
        public void DayLinesAreTheJalaliDateAndTheDaysHolidays(string date, bool showHolidays, int hijriAdjustment, params string[] lines)
        {
            Assert.Equal(lines, DateConvertorBackgroundTask.GetDayLines(DateTime.Parse(date), showHolidays, hijriAdjustment));
        }

        [Fact]
        public void OptionsAndAboutPanesShowStoreAndCloseOnBack()
        {
            values["ShowHolidays"] = false;
            values["HijriAdjustment"] = 1;
            var screen = Start("charm", "open Options");
            Assert.Contains("Holidays: Off", screen);
            Assert.Contains("(x) 1", screen);
            // Exactly one "(x)" appears, so only one radio button is checked.
            Assert.Equal(screen.IndexOf("(x) 1"), screen.LastIndexOf("(x)"));

            screen = Start("charm", "open Options", "toggle", "check -1", "click", "open About", "click");
            Assert.Contains("[About]", screen);
            // Four pieces mean three settings lines; only the charm gesture calls Show directly,
            // so the test expects each back click to show the settings list again.
            Assert.Equal(4, screen.Split("settings: ").Length);
            Assert.Equal<object>(true, values["ShowHolidays"]);
            Assert.Equal<object>(-1, values["HijriAdjustment"]);
            // The window is new for this run, so an empty list means both panes closed.
            Assert.Empty(VisualTreeHelper.GetOpenPopups(Window.Current));

            values["HijriAdjustment"] = 3;
            // A fresh Options reads the stored 3, and none of the radio buttons in this stack may
            // be checked.
            var stack = (StackPanel)((StackPanel)((Grid)new Options().Content).Children[0]).Children[2];
            Assert.DoesNotContain(stack.Children, button => ((RadioButton)button).IsChecked == true);
        }

        [Fact]
        public void SuspendCompletesTheDeferralAndSavesNothing()
        {
            Assert.Contains("suspended", Start("suspend"));
            // Only the two defaults are stored, so suspending adds no setting.
            Assert.Equal(2, values.Count);
        }
    }
}
