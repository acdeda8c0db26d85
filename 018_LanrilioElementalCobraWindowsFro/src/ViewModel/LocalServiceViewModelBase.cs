/*
 * Base for view models that react to the connection state of a background service. It obtains the
 * shared IServiceCommunicator and forwards its status changes to OnServiceConnected or
 * OnServiceDisconnected when the derived class implements IHandleServiceConnected or
 * IHandleServiceDisconnected. checkConnection lets a derived class apply the current status on
 * demand. The inherited canRaisePropertyChanged flag decides whether the handler runs inline or is
 * posted to the UI thread.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Views;
using System;
using System.ServiceProcess;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public abstract class LocalServiceViewModelBase : LocalViewModelBase
    {
        #region non public fields

        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected IServiceCommunicator serviceCommunicator;

        #endregion


        #region constructors

        public LocalServiceViewModelBase()
            : base()
        {
            // canRaisePropertyChanged is cleared while the communicator is fetched and subscribed
            // to, and set back to true afterwards.
            canRaisePropertyChanged = false;    // Solange OnServiceConnected ggf. ausgeführt wird, darf RaisePropertyChanged() nicht ausgeführt werden.

            serviceCommunicator = App.GetServiceInstance<IServiceCommunicator>();
            serviceCommunicator.ConnectionStatusChanged += serviceCommunicator_ConnectionStatusChanged;

            canRaisePropertyChanged = true;
        }

        /// <summary>
        /// Detaches the handler when the object is finalized; any exception is swallowed so that
        /// the finalizer never throws.
        /// </summary>
        ~LocalServiceViewModelBase()
        {
            try
            {
                serviceCommunicator.ConnectionStatusChanged -= serviceCommunicator_ConnectionStatusChanged;
            }
            catch
            {
            }
        }

        #endregion



        #region non public methods

        /// <summary>
        /// Checks, wether the current connection status matches that of the possible interfaces.
        /// </summary>
        /// <param name="canRaisePropertyChanged">Kann laut Zustand der Datenquelle RaisePropertyChanged() ausgelöst werden?</param>
        protected void checkConnection(bool canRaisePropertyChanged = true)
        {
            // Saves the flag so it can be restored at the end, including after a handler throws,
            // because the catch below swallows the exception.
            bool previousCanRaisePropertyChanged = this.canRaisePropertyChanged;    // Durch Behandlung des aktuellen Verbindungsstatus könnte RaisePropertyChanged (unzulässig) ausgelöst werden.
            this.canRaisePropertyChanged = canRaisePropertyChanged;

            try
            {
                // With raising allowed, the handler is posted to the UI thread; with raising
                // suppressed, it runs synchronously on the calling thread while the flag stays
                // cleared. The status is compared against two different values, so at most one
                // handler runs per call.
                if ((this is IHandleServiceConnected) && (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED))
                {
                    if (canRaisePropertyChanged)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI((this as IHandleServiceConnected).OnServiceConnected);
                    }
                    else
                    {
                        (this as IHandleServiceConnected).OnServiceConnected();
                    }
                }
                if ((this is IHandleServiceDisconnected) && (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.NOT_CONNECTED))
                {
                    if (canRaisePropertyChanged)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI((this as IHandleServiceDisconnected).OnServiceDisconnected);
                    }
                    else
                    {
                        (this as IHandleServiceDisconnected).OnServiceDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Service Interaction failed for \"" + GetType().FullName + ".OnServiceConnected()\"");
            }

            this.canRaisePropertyChanged = previousCanRaisePropertyChanged;
        }

        #endregion


        #region event handling

        /// <summary>
        /// Unlike checkConnection, this always posts to the UI thread. A status that matches
        /// neither case does nothing.
        /// </summary>
        protected void serviceCommunicator_ConnectionStatusChanged(object sender, ServiceConnectionStatusChangedEventArgs e)
        {
            if ((this is IHandleServiceConnected viewModel) && (e.ConnectionStatus == ServiceConnectionStatus.CONNECTED))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(viewModel.OnServiceConnected);
            }
            else if ((this is IHandleServiceDisconnected viewModelDis) && (e.ConnectionStatus == ServiceConnectionStatus.NOT_CONNECTED))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(viewModelDis.OnServiceDisconnected);
            }
        }

        #endregion
    }
}
