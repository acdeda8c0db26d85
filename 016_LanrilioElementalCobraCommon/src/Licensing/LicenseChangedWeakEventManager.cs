using System;
using System.Windows;
using NLog;

namespace Lanrilio.Elemental.Cobra.Common.Licensing
{
    /// <summary>
    /// WPF WeakEventManager implementation for the LicenseChangedEvent, automatically manages the event subscription.
    /// Use the AddHandler method to subscribe to events, and the RemoveHandler method to unsubscribe.
    /// </summary>
    internal class LicenseChangedWeakEventManager: WeakEventManager
    {
        /// <summary>
        /// Errors are logged and the call is skipped instead of throwing, so a null source or
        /// handler never subscribes or unsubscribes anything.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates an instance of LicenseChangedWeakEventManager.
        /// </summary>
        protected LicenseChangedWeakEventManager()
        {
        }

        /// <summary>
        /// Shortcut to avoid direct access on the singleton
        /// </summary>
        public static void AddHandler(LicensingHelper source, EventHandler<EventArgs> handler)
        {
            if(source == null)
            {
                logger.Error("Source cannot be null when adding a handler to LicenseChangedWeakEventManager.");
                return;
            }
            if(handler == null)
            {
                logger.Error("Handler cannot be null when adding a handler to LicenseChangedWeakEventManager.");
                return;
            }
            getCurrentLicenseChangedWeakEventManager().ProtectedAddHandler(source, handler);
        }

        /// <summary>
        /// Shortcut to avoid direct access on the singleton
        /// </summary>
        public static void RemoveHandler(LicensingHelper source, EventHandler<EventArgs> handler)
        {
            if(source == null)
            {
                logger.Error("Source cannot be null when removing a handler to LicenseChangedWeakEventManager.");
                return;
            }
            if(handler == null)
            {
                logger.Error("Handler cannot be null when removing a handler to LicenseChangedWeakEventManager.");
                return;
            }
            getCurrentLicenseChangedWeakEventManager().ProtectedRemoveHandler(source, handler);
        }

        /// <summary>
        /// Get the event manager for the current thread. 
        /// </summary>
        /// <remarks>
        /// Steal shamelessly from https://msdn.microsoft.com/en-us/library/system.windows.weakeventmanager.currentmanager.aspx.
        /// This is a boilerplate method and is identical for all instances of WeakEventManager.
        /// </remarks>
        protected static LicenseChangedWeakEventManager getCurrentLicenseChangedWeakEventManager()
        {
            // A WeakEventManager is stored per dispatcher thread, so each UI thread gets its own
            // instance on first use.
            Type managerType = typeof(LicenseChangedWeakEventManager);
            var manager = (LicenseChangedWeakEventManager)GetCurrentManager(managerType);
            if(manager == null)
            {
                manager = new LicenseChangedWeakEventManager();
                SetCurrentManager(managerType, manager);
            }
            return manager;
        }

        /// <summary>
        /// Create a new instance of the ListenerList used by WeakEventManger.
        /// </summary>
        /// <remarks>
        /// Override this method if you want to use an alternative list.
        /// </remarks>
        protected override ListenerList NewListenerList()
        {
            return new ListenerList<EventArgs>();
        }

        /// <summary>
        /// Hook up event listener.
        /// </summary>
        /// <remarks>
        /// Steal shamelessly from https://msdn.microsoft.com/en-us/library/system.windows.weakeventmanager.startlistening.aspx.
        /// This is a boilerplate method and should be overriden for each event. 
        /// </remarks>
        protected override void StartListening(object source)
        {
            // LicenseUpdated is static, so the source passed here is not used; a single
            // subscription serves every source on this thread.
            LicensingHelper.LicenseUpdated += onLicenseChanged;
        }

        /// <summary>
        /// Unhook event listen.
        /// </summary>
        /// <remarks>
        /// Steal shamelessly from https://msdn.microsoft.com/en-us/library/system.windows.weakeventmanager.stoplistening.aspx.
        /// This is a boilerplate method and should be overriden for each event.
        /// </remarks>
        protected override void StopListening(object source)
        {
            // Must remove the same handler that StartListening added, or the static event keeps
            // this manager alive.
            LicensingHelper.LicenseUpdated -= onLicenseChanged;
        }

        /// <summary>
        /// Gets called by Manager whenever the licensing helper detected a license change.
        /// </summary>
        protected void onLicenseChanged(object sender, LicenseUpdatedEventArgs e)
        {
            // DeliverEvent passes the event only to listeners registered for this sender;
            // listeners that have been collected are skipped.
            DeliverEvent(sender, e);
        }
    }
}
