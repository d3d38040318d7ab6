// A stand-in for the Windows Runtime, but for XAML: the app model, its background tasks, and the
// settings, charm and live tile, held in memory for one run.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.UI.Xaml;

namespace Windows.ApplicationModel
{
    public delegate void SuspendingEventHandler(object sender, SuspendingEventArgs e);

    public sealed class SuspendingEventArgs
    {
        public SuspendingOperation SuspendingOperation { get; } = new();
    }

    public sealed class SuspendingOperation
    {
        public SuspendingDeferral GetDeferral() => new SuspendingDeferral();
    }

    /// <summary>
    /// Completing the deferral in this stub only writes "suspended" to the console, while in
    /// Windows it tells the system the app may now be suspended.
    /// </summary>
    public sealed class SuspendingDeferral
    {
        /// <summary>
        /// The suspension ends when the app completes its deferral.
        /// </summary>
        public void Complete() => Console.WriteLine("suspended");
    }
}

namespace Windows.ApplicationModel.Activation
{
    public sealed class LaunchActivatedEventArgs
    {
        public string Arguments { get; internal set; }
    }
}

namespace Windows.ApplicationModel.Background
{
    public interface IBackgroundTask
    {
        void Run(IBackgroundTaskInstance taskInstance);
    }

    public interface IBackgroundTaskInstance
    {
    }

    public interface IBackgroundTrigger
    {
    }

    public interface IBackgroundCondition
    {
    }

    public sealed class MaintenanceTrigger : IBackgroundTrigger
    {
        public MaintenanceTrigger(uint freshnessTime, bool oneShot)
        {
            FreshnessTime = freshnessTime;
            OneShot = oneShot;
        }

        public uint FreshnessTime { get; }

        public bool OneShot { get; }
    }

    public sealed class BackgroundTaskBuilder
    {
        private IBackgroundTrigger trigger;

        public string Name { get; set; }

        public string TaskEntryPoint { get; set; }

        public void SetTrigger(IBackgroundTrigger trigger) => this.trigger = trigger;

        /// <summary>
        /// The stand-in runs the task whatever conditions are added.
        /// </summary>
        public void AddCondition(IBackgroundCondition condition)
        {
        }

        public BackgroundTaskRegistration Register()
        {
            var task = new BackgroundTaskRegistration { Name = Name, Trigger = trigger, entryPoint = TaskEntryPoint };
            BackgroundTaskRegistration.Registered[Guid.NewGuid()] = task;
            return task;
        }
    }

    public sealed class BackgroundTaskRegistration
    {
        internal static readonly Dictionary<Guid, BackgroundTaskRegistration> Registered = new();
        internal string entryPoint;

        /// <summary>
        /// A copy, so that callers may unregister tasks while they walk it.
        /// </summary>
        public static IReadOnlyDictionary<Guid, BackgroundTaskRegistration> AllTasks => new Dictionary<Guid, BackgroundTaskRegistration>(Registered);

        public string Name { get; internal set; }

        public IBackgroundTrigger Trigger { get; internal set; }

        /// <summary>
        /// cancelTask is ignored in this stub, while in Windows true also cancels any running
        /// instance of the task.
        /// </summary>
        public void Unregister(bool cancelTask)
        {
            Registered.Remove(Registered.First(task => task.Value == this).Key);
        }

        /// <summary>
        /// Runs the task as Windows does: the entry point's class, from the assembly named after
        /// its namespace.
        /// </summary>
        internal void Fire()
        {
            // Run gets null here, while Windows hands the task its IBackgroundTaskInstance.
            var type = Type.GetType(entryPoint + ", " + entryPoint.Substring(0, entryPoint.LastIndexOf('.')), true);
            ((IBackgroundTask)Activator.CreateInstance(type)).Run(null);
        }
    }
}

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Foundation.Collections
{
    public interface IPropertySet : IDictionary<string, object>
    {
    }

    public sealed class PropertySet : Dictionary<string, object>, IPropertySet
    {
    }
}

namespace Windows.Storage
{
    public sealed class ApplicationData
    {
        public static ApplicationData Current { get; } = new();

        public ApplicationDataContainer LocalSettings { get; } = new();
    }

    public sealed class ApplicationDataContainer
    {
        public IPropertySet Values { get; } = new PropertySet();
    }
}

namespace Windows.Data.Xml.Dom
{
    public sealed class XmlDocument : System.Xml.XmlDocument
    {
    }
}

namespace Windows.UI.ApplicationSettings
{
    public sealed class SettingsPane
    {
        internal IList<SettingsCommand> Shown;

        public event TypedEventHandler<SettingsPane, SettingsPaneCommandsRequestedEventArgs> CommandsRequested;

        public static SettingsPane GetForCurrentView() => Window.Current.Pane;

        /// <summary>
        /// Asks the app for its commands and prints their labels.
        /// </summary>
        public static void Show()
        {
            var pane = GetForCurrentView();
            var args = new SettingsPaneCommandsRequestedEventArgs();
            pane.CommandsRequested?.Invoke(pane, args);
            pane.Shown = args.Request.ApplicationCommands;
            Console.WriteLine("settings: " + string.Join(", ", pane.Shown.Select(command => command.Label)));
        }
    }

    public sealed class SettingsPaneCommandsRequestedEventArgs
    {
        public SettingsPaneCommandsRequest Request { get; } = new();
    }

    public sealed class SettingsPaneCommandsRequest
    {
        public IList<SettingsCommand> ApplicationCommands { get; } = new List<SettingsCommand>();
    }

    public sealed class SettingsCommand : IUICommand
    {
        /// <summary>
        /// The id is dropped in this stub, while the Windows class keeps it as the command's Id.
        /// </summary>
        public SettingsCommand(object settingsCommandId, string label, UICommandInvokedHandler handler)
        {
            Label = label;
            Invoked = handler;
        }

        public string Label { get; }

        public UICommandInvokedHandler Invoked { get; }
    }
}

namespace Windows.UI.Popups
{
    public delegate void UICommandInvokedHandler(IUICommand command);

    public interface IUICommand
    {
    }
}

namespace Windows.UI.Notifications
{
    public enum TileTemplateType
    {
        TileWideText09
    }

    public static class TileUpdateManager
    {
        /// <summary>
        /// The template's XML, its texts empty.
        /// </summary>
        public static XmlDocument GetTemplateContent(TileTemplateType type)
        {
            var content = new XmlDocument();
            content.LoadXml("<tile><visual><binding template=\"" + type + "\"><text id=\"1\"/><text id=\"2\"/></binding></visual></tile>");
            return content;
        }

        public static TileUpdater CreateTileUpdaterForApplication() => new TileUpdater();
    }

    public sealed class TileUpdater
    {
        internal static TileNotification Shown;

        public void Update(TileNotification notification) => Shown = notification;
    }

    public sealed class TileNotification
    {
        public TileNotification(XmlDocument content) => Content = content;

        public XmlDocument Content { get; }
    }
}
