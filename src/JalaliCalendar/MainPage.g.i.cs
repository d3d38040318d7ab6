// What the XAML compiler makes of MainPage.xaml on Windows.
namespace JalaliCalendar
{
    public sealed partial class MainPage
    {
        private Windows.UI.Xaml.Controls.TextBlock DayText;

        public void InitializeComponent()
        {
            Windows.UI.Xaml.Application.LoadComponent(this, new System.Uri("ms-appx:///MainPage.xaml"));
        }
    }
}
