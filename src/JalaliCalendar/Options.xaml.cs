/*
 * Settings page that loads and saves two values in the app's local settings: a holidays toggle and
 * a Hijri day adjustment picked from radio buttons. The constructor copies stored values into the
 * controls, and the change handlers write them back.
 */
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.Storage;

namespace JalaliCalendar
{
    public sealed partial class Options
    {
        public Options()
        {
            InitializeComponent();

            // Both keys must already hold a bool and an int, or these unboxing casts throw.
            ShowHolidaysSwitch.IsOn = (bool) ApplicationData.Current.LocalSettings.Values["ShowHolidays"];
            var adj = ((int) ApplicationData.Current.LocalSettings.Values["HijriAdjustment"]).ToString();
            // A stored value of -1 checks the button whose text is "-1"; every child must be a
            // RadioButton with string content.
            foreach (var childButton in HijriAdjustmentStack.Children)
            {
                var button = (RadioButton) childButton;
                var content = (string) button.Content;
                if (content == adj)
                    button.IsChecked = true;
            }
        }
        
        private void MySettingsBackClicked(object sender, RoutedEventArgs e)
        {
            // Closes the hosting popup only when this page sits directly in one, then reopens the
            // settings pane.
            if (Parent.GetType() == typeof (Popup))
                ((Popup)Parent).IsOpen = false;
            SettingsPane.Show();
        }

        private void ShowHolidaysChanged(object sender, RoutedEventArgs e)
        {
            ApplicationData.Current.LocalSettings.Values["ShowHolidays"] =
                   ((ToggleSwitch)sender).IsOn;
        }

        private void HijriAdjustmentChanged(object sender, RoutedEventArgs e)
        {
            // The label is stored as a number, so it must be integer text.
            ApplicationData.Current.LocalSettings.Values["HijriAdjustment"] =
                   int.Parse((string)((RadioButton)sender).Content);
        }
    }
}
