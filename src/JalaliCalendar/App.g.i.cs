// What the XAML compiler makes of App.xaml on Windows.
namespace JalaliCalendar
{
    partial class App
    {
        static void Main(string[] args)
        {
            Windows.UI.Xaml.Application.Start(p => new App());
        }

        public void InitializeComponent()
        {
            Windows.UI.Xaml.Application.LoadComponent(this, new System.Uri("ms-appx:///App.xaml"));
        }
    }
}
