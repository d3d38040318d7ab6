// What the XAML compiler makes of Options.xaml on Windows.
using Windows.UI.Xaml.Controls;

namespace JalaliCalendar
{
    public sealed partial class Options : UserControl
    {
        private ToggleSwitch ShowHolidaysSwitch;
        private StackPanel HijriAdjustmentStack;

        public void InitializeComponent()
        {
            Windows.UI.Xaml.Application.LoadComponent(this, new System.Uri("ms-appx:///Options.xaml"));
        }
    }
}
