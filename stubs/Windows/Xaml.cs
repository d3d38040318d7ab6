// A stand-in for the Windows Runtime's XAML: plain elements in memory, no drawing. Application
// plays the host in a console: it builds each .xaml into its component, launches the app, prints
// the screen and plays the user's gestures, one a line from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Background;
using Windows.UI.ApplicationSettings;
using Windows.UI.Notifications;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml
{
    public delegate void ApplicationInitializationCallback(ApplicationInitializationCallbackParams p);

    public sealed class ApplicationInitializationCallbackParams
    {
    }

    public class Application
    {
        public Application() => Current = this;

        public static Application Current { get; private set; }

        public event SuspendingEventHandler Suspending;

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        /// <summary>
        /// Launches the app in a new window, then prints the screen at first and after each gesture.
        /// </summary>
        public static void Start(ApplicationInitializationCallback callback)
        {
            Window.Current = new Window();
            callback(new ApplicationInitializationCallbackParams());
            Current.OnLaunched(new LaunchActivatedEventArgs { Arguments = string.Join(" ", System.Environment.GetCommandLineArgs().Skip(1)) });
            Print();
            for (string line; (line = Console.ReadLine()) != null; Print())
            {
                if (!Play(line.Split(' ')[0], line.Substring(line.IndexOf(' ') + 1)))
                {
                    Console.WriteLine("unknown: " + line);
                }
            }
        }

        /// <summary>
        /// Builds the .xaml beside the program into the component's controls, fields and handlers.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Build(component, XElement.Load(Path.Combine(AppContext.BaseDirectory, resourceLocator.AbsolutePath.TrimStart('/'))), component);
        }

        private static void Build(object element, XElement xaml, object component)
        {
            foreach (var attribute in xaml.Attributes())
            {
                var name = attribute.Name.LocalName;
                var handled = element.GetType().GetEvent(name);
                if (handled != null)
                {
                    handled.AddEventHandler(element, Delegate.CreateDelegate(handled.EventHandlerType, component, attribute.Value));
                }
                else if (name == "Name")
                {
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, element);
                }
                else if (name == "Content" || name == "Text" || name == "Header")
                {
                    // Only these three attributes set properties here; the stub ignores any other
                    // attribute, while the Windows XAML parser applies every attribute it knows.
                    element.GetType().GetProperty(name).SetValue(element, attribute.Value);
                }
            }
            // Property elements such as Grid.RowDefinitions only lay out, so they are skipped.
            foreach (var child in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                var control = (UIElement)Activator.CreateInstance(typeof(Panel).Assembly.GetType("Windows.UI.Xaml.Controls." + child.Name.LocalName, true));
                Build(control, child, component);
                control.Parent = (UIElement)element;
                if (element is Panel panel)
                {
                    panel.Children.Add(control);
                }
                else
                {
                    ((UserControl)element).Content = control;
                }
            }
        }

        /// <summary>
        /// False for an unknown gesture, or when nothing on screen takes it.
        /// </summary>
        private static bool Play(string gesture, string text)
        {
            var shown = Screens().SelectMany(Walk).ToList();
            var command = SettingsPane.GetForCurrentView().Shown?.FirstOrDefault(c => c.Label == text);
            var toggle = shown.OfType<ToggleSwitch>().FirstOrDefault();
            var radio = shown.OfType<RadioButton>().FirstOrDefault(r => (string)r.Content == text);
            var button = Walk(Screens().Last()).OfType<Button>().FirstOrDefault();
            switch (gesture)
            {
                case "charm":
                    SettingsPane.Show();
                    return true;
                case "open" when command != null:
                    command.Invoked(command);
                    return true;
                case "toggle" when toggle != null:
                    toggle.IsOn = !toggle.IsOn;
                    return true;
                case "check" when radio != null:
                    radio.IsChecked = true;
                    return true;
                case "click" when button != null:
                    button.OnClick();
                    return true;
                case "trigger":
                    foreach (var task in BackgroundTaskRegistration.AllTasks.Values)
                    {
                        task.Fire();
                    }
                    return true;
                case "suspend":
                    Current.Suspending?.Invoke(Current, new SuspendingEventArgs());
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The page in the window, then the pane of each open popup.
        /// </summary>
        private static IEnumerable<UIElement> Screens()
        {
            var page = (UIElement)((Frame)Window.Current.Content).Content;
            return new[] { page }.Concat(VisualTreeHelper.GetOpenPopups(Window.Current).Select(popup => popup.Child));
        }

        private static IEnumerable<UIElement> Walk(UIElement element)
        {
            IEnumerable<UIElement> children = element is Panel panel ? panel.Children
                : element is UserControl control ? new[] { control.Content }
                : new UIElement[0];
            return new[] { element }.Concat(children.SelectMany(Walk));
        }

        private static void Print()
        {
            foreach (var screen in Screens())
            {
                Console.WriteLine("[" + screen.GetType().Name + "]");
                foreach (var element in Walk(screen))
                {
                    var text = element switch
                    {
                        TextBlock block => block.Text,
                        Button button => "[" + button.Content + "]",
                        ToggleSwitch toggle => toggle.Header + (toggle.IsOn ? ": On" : ": Off"),
                        RadioButton radio => (radio.IsChecked == true ? "(x) " : "( ) ") + radio.Content,
                        _ => null
                    };
                    if (text != null)
                    {
                        Console.WriteLine("  " + text.Replace("\n", "\n  "));
                    }
                }
            }
            var tile = TileUpdater.Shown.Content.GetElementsByTagName("text").Cast<XmlNode>().Select(t => t.InnerText);
            Console.WriteLine("[tile] " + string.Join(" | ", tile.Where(t => t != "")));
        }
    }

    public class UIElement
    {
        public UIElement Parent { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs
    {
    }

    public sealed class Window
    {
        internal readonly List<Popup> Popups = new();
        internal readonly SettingsPane Pane = new();

        public static Window Current { get; internal set; }

        public UIElement Content { get; set; }

        /// <summary>
        /// Empty in this stub, while in Windows Activate brings the window to the foreground and
        /// gives it input focus.
        /// </summary>
        public void Activate()
        {
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }
    }

    public class Page : UserControl
    {
    }

    public class Frame : UIElement
    {
        public object Content { get; set; }

        /// <summary>
        /// The parameter is ignored and no navigation events are raised here, while Windows passes
        /// the parameter to the new page's OnNavigatedTo.
        /// </summary>
        public bool Navigate(Type sourcePageType, object parameter)
        {
            Content = Activator.CreateInstance(sourcePageType);
            return true;
        }
    }

    public class Panel : UIElement
    {
        public UIElementCollection Children { get; } = new();
    }

    public sealed class UIElementCollection : List<UIElement>
    {
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public sealed class TextBlock : UIElement
    {
        public string Text { get; set; }
    }

    public class Button : UIElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public sealed class ToggleSwitch : UIElement
    {
        private bool isOn;

        public object Header { get; set; }

        public event RoutedEventHandler Toggled;

        public bool IsOn
        {
            get => isOn;
            set
            {
                if (isOn != value)
                {
                    isOn = value;
                    Toggled?.Invoke(this, new RoutedEventArgs());
                }
            }
        }
    }

    /// <summary>
    /// Checking one unchecks the other radio buttons of its panel and raises Checked.
    /// </summary>
    public class RadioButton : UIElement
    {
        private bool? isChecked = false;

        public object Content { get; set; }

        public event RoutedEventHandler Checked;

        public bool? IsChecked
        {
            get => isChecked;
            set
            {
                if (value == true && isChecked != true)
                {
                    foreach (var sibling in ((Panel)Parent).Children.OfType<RadioButton>())
                    {
                        // Siblings are unchecked silently here, while Windows raises Unchecked on
                        // the button that loses its check.
                        sibling.isChecked = false;
                    }
                    isChecked = true;
                    Checked?.Invoke(this, new RoutedEventArgs());
                }
                isChecked = value;
            }
        }
    }
}

namespace Windows.UI.Xaml.Controls.Primitives
{
    public sealed class Popup : UIElement
    {
        private UIElement child;

        public UIElement Child
        {
            get => child;
            set
            {
                child = value;
                child.Parent = this;
            }
        }

        /// <summary>
        /// Only stored in this stub, so no outside tap closes a popup, while in Windows a tap
        /// outside the popup closes it when this is true.
        /// </summary>
        public bool IsLightDismissEnabled { get; set; }

        public bool IsOpen
        {
            get => Window.Current.Popups.Contains(this);
            set
            {
                Window.Current.Popups.Remove(this);
                if (value)
                {
                    Window.Current.Popups.Add(this);
                }
            }
        }
    }
}

namespace Windows.UI.Xaml.Media
{
    public static class VisualTreeHelper
    {
        public static IReadOnlyList<Popup> GetOpenPopups(Window window) => window.Popups.ToArray();
    }
}

// The files' usings name these namespaces.
namespace Windows.UI.Xaml.Navigation
{
    public sealed class NavigationEventArgs
    {
    }
}

namespace Windows.UI.Xaml.Data
{
    public enum BindingMode
    {
        OneWay = 1
    }
}

namespace Windows.UI.Xaml.Input
{
    public sealed class TappedRoutedEventArgs : RoutedEventArgs
    {
    }
}
