// What the XAML compiler makes of About.xaml on Windows.
namespace JalaliCalendar
{
    public sealed partial class About
    {
        public void InitializeComponent()
        {
            Windows.UI.Xaml.Application.LoadComponent(this, new System.Uri("ms-appx:///About.xaml"));
        }
    }
}
