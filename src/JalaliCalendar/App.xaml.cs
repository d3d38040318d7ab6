using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Tasks;


namespace JalaliCalendar
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    sealed partial class App : Application
    {
        /// <summary>
        /// Initializes the singleton Application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            this.Suspending += OnSuspending;
            // Refreshes the date display as soon as the app object is created, so the first screen
            // does not wait for the background task's first run.
            DateConvertorBackgroundTask.UpdateEverything();

            // Maintenance triggers take minutes; 15 is the smallest interval the platform accepts,
            // so the task can run at most every quarter hour.
            uint freshnessTime = 15;
            // The second argument is false, so the trigger keeps firing after each run instead of
            // running once.
            MaintenanceTrigger maintenanceTrigger = new MaintenanceTrigger(freshnessTime, false);

            // The entry point string must match the namespace and class of the task exactly, or
            // the task fails to activate when the trigger fires.
            RegisterBackgroundTask("Tasks.DateConvertorBackgroundTask",
                                    "JalaliCalendarDateConvertor",
                                    maintenanceTrigger,
                                    null);
        }

        /// <summary>
        /// Custom method to register a background task.
        /// </summary>
        /// <param name="taskEntryPoint">Where to run the task from</param>
        /// <param name="name">Name of the task</param>
        /// <param name="trigger">What triggers the task</param>
        /// <param name="condition">Optional condition. Null if not present.</param>
        /// <returns></returns>
        public static BackgroundTaskRegistration RegisterBackgroundTask(String taskEntryPoint,
                                                                        String name,
                                                                        IBackgroundTrigger trigger,
                                                                        IBackgroundCondition condition)
        {
            // Check for existing registrations of this background task.
            foreach (var current in BackgroundTaskRegistration.AllTasks)
            {
                // Any earlier registration with this name is removed before registering again, so
                // repeated launches never pile up duplicate tasks.
                if (current.Value.Name == name)
                {
                    // The task is already registered.
                    current.Value.Unregister(true);
                }
            }

            // Register the background task.
            var builder = new BackgroundTaskBuilder();

            builder.Name = name;
            builder.TaskEntryPoint = taskEntryPoint;
            builder.SetTrigger(trigger);

            // A null condition means the task runs whenever the trigger fires.
            if (condition != null)
            {
                builder.AddCondition(condition);
            }

            // Registration always happens, even when an old copy was just removed; the returned
            // registration is the only one with this name.
            return builder.Register();
        }

        /// <summary>
        /// Invoked when the application is launched normally by the end user.  Other entry points
        /// will be used when the application is launched to open a specific file, to display
        /// search results, and so forth.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            // Do not repeat app initialization when the Window already has content, just ensure that the window is active
            // Create a Frame to act as the navigation context and navigate to the first page
            if (!(Window.Current.Content is Frame rootFrame))
            {
                // Created only on a fresh launch; on reactivation the existing frame and its
                // navigation stack are kept.
                rootFrame = new Frame();

                // Place the frame in the current Window
                Window.Current.Content = rootFrame;
            }

            // A frame that already shows a page is left as it is, so launch arguments are not
            // applied again.
            if (rootFrame.Content == null)
            {
                // When the navigation stack isn't restored navigate to the first page, configuring
                // the new page by passing required information as a navigation parameter
                if (!rootFrame.Navigate(typeof(MainPage), args.Arguments))
                {
                    // Without a first page the window would stay blank, so failure stops the
                    // launch.
                    throw new Exception("Failed to create initial page");
                }
            }
            // Ensure the current window is active
            Window.Current.Activate();
        }

        /// <summary>
        /// Invoked when application execution is being suspended.  Application state is saved
        /// without knowing whether the application will be terminated or resumed with the contents
        /// of memory still intact.
        /// </summary>
        /// <param name="sender">The source of the suspend request.</param>
        /// <param name="e">Details about the suspend request.</param>
        private void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // The deferral is taken and completed at once; no state is saved during suspension.
            var deferral = e.SuspendingOperation.GetDeferral();
            deferral.Complete();
        }
    }
}
