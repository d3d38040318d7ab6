using System;
using Windows.Storage;
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Tasks;

namespace JalaliCalendar
{
    /// <summary>
    /// The first page: today's date and holidays, and the settings charm's commands.
    /// </summary>
    public sealed partial class MainPage : Page
    {
        /// <summary>
        /// Shows the day's lines for the settings that App's constructor has stored.
        /// </summary>
        public MainPage()
        {
            this.InitializeComponent();
            var values = ApplicationData.Current.LocalSettings.Values;
            DayText.Text = string.Join("\n",
                DateConvertorBackgroundTask.GetDayLines(DateTime.Now, (bool)values["ShowHolidays"], (int)values["HijriAdjustment"]));
            SettingsPane.GetForCurrentView().CommandsRequested += OnCommandsRequested;
        }

        /// <summary>
        /// Adds the Options and About panes to the settings charm.
        /// </summary>
        private void OnCommandsRequested(SettingsPane sender, SettingsPaneCommandsRequestedEventArgs args)
        {
            args.Request.ApplicationCommands.Add(new SettingsCommand("Options", "Options", command => ShowPane(new Options())));
            args.Request.ApplicationCommands.Add(new SettingsCommand("About", "About", command => ShowPane(new About())));
        }

        /// <summary>
        /// Opens the pane in a popup, which its back button closes.
        /// </summary>
        private static void ShowPane(UIElement pane)
        {
            new Popup { Child = pane, IsLightDismissEnabled = true, IsOpen = true };
        }
    }
}
