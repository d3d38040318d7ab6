using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.ApplicationSettings;

namespace JalaliCalendar
{
    /// <summary>
    /// Custome User Control
    /// </summary>
    public sealed partial class About : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public About()
        {
            // Loads the About.xaml layout, which wires the back button to its click handler.
            this.InitializeComponent();
        }

        /// <summary>
        /// Default Event Handler
        /// </summary>
        /// <param name="sender">Parent</param>
        /// <param name="e">Routed Event</param>
        private void MySettingsBackClicked(object sender, RoutedEventArgs e)
        {
            // close the containing popup.
            if (Parent.GetType() == typeof(Popup))
            {
                ((Popup)Parent).IsOpen = false;
            }
            // show the other pane (but not the same one).
            SettingsPane.Show();
        }
    }
}
