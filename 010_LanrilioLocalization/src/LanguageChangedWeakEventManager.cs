/*
 * Delivers LocalizedResources language-change notifications through WPF's weak event pattern, so
 * subscribers can be garbage collected without unsubscribing. The static AddHandler and
 * RemoveHandler methods fetch or create the registered manager and pass the source and handler
 * pair to the base class. The base class calls StartListening when a source gains its first
 * handler and StopListening when it loses its last. While a source is being listened to,
 * onLanguageChanged forwards each raised event to the weakly held handlers.
 */
using System;
using System.Windows;
using NLog;

namespace Lanrilio.Localization
{
    public class LanguageChangedWeakEventManager : WeakEventManager
    {
        #region Fields		
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Protected; outside this class hierarchy, instances come only from
        /// getCurrentLanguageChangedWeakEventManager.
        /// </summary>
        protected LanguageChangedWeakEventManager()
        {
        }
        #endregion Constructors

        #region Methods
        public static void AddHandler(LocalizedResources source, EventHandler<LanguageChangedEventArgs> handler)
        {
            // A null source is logged, and the call returns without registering anything.
            if (source == null)
            {
                logger.Error("Source cannot be null when adding a handler to LanguageChangedWeakEventManager.");
                return;
            }
            if (handler == null)
            {
                logger.Error("Handler cannot be null when adding a handler to LanguageChangedWeakEventManager.");
            }
            getCurrentLanguageChangedWeakEventManager().ProtectedAddHandler(source, handler);
        }

        public static void RemoveHandler(LocalizedResources source, EventHandler<LanguageChangedEventArgs> handler)
        {
            if (source == null)
            {
                logger.Error("Source cannot be null when removing a handler to LanguageChangedWeakEventManager.");
                return;
            }
            if (handler == null)
            {
                logger.Error("Handler cannot be null when removing a handler to LanguageChangedWeakEventManager.");
            }
            getCurrentLanguageChangedWeakEventManager().ProtectedRemoveHandler(source, handler);
        }

        /// <summary>
        /// Looks up the manager registered with WPF's weak event table for this type, and creates
        /// and registers one on first use, so later calls reuse that instance.
        /// </summary>
        protected static LanguageChangedWeakEventManager getCurrentLanguageChangedWeakEventManager()
        {
            Type managerType = typeof(LanguageChangedWeakEventManager);
            var manager = (LanguageChangedWeakEventManager)GetCurrentManager(managerType);
            if (manager == null)
            {
                manager = new LanguageChangedWeakEventManager();
                SetCurrentManager(managerType, manager);
            }
            return manager;
        }

        /// <summary>
        /// A typed listener list lets the base class store the
        /// EventHandler&lt;LanguageChangedEventArgs&gt; delegates added through
        /// ProtectedAddHandler.
        /// </summary>
        protected override ListenerList NewListenerList()
        {
            return new ListenerList<LanguageChangedEventArgs>();
        }

        protected override void StartListening(object source)
        {
            // Only LocalizedResources sources reach here, because AddHandler and RemoveHandler
            // accept nothing else.
            var typedSource = (LocalizedResources)source;
            typedSource.LanguageChanged += onLanguageChanged;
        }

        protected override void StopListening(object source)
        {
            var typedSource = (LocalizedResources)source;
            typedSource.LanguageChanged -= onLanguageChanged;
        }

        protected void onLanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            DeliverEvent(sender, e); 
        }
        #endregion Methods
    }
}
