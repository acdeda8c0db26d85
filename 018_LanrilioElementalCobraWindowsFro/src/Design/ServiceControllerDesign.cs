/*
 * Implements IServiceController as a service that always reports running with automatic startup.
 * Start and Stop only raise their events.
 */
using System;
using System.ServiceProcess;

using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
#pragma warning disable CS0067

    /// <summary>
    /// CS0067 is suppressed because UnableToStart is declared but never raised.
    /// </summary>
    public class ServiceControllerDesign : IServiceController
    {
        #region Events

        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler UnableToStart;


        #endregion Events

        #region Properties

        public bool CouldNotStart => false;

        /// <summary>
        /// Stays true even after Stop has raised Stopped.
        /// </summary>
        public bool IsRunning => true;

        public bool KeepServiceRunning { get; set; }

        #endregion Properties

        #region Methods

        public ServiceStartMode GetStartupMode()
        {
            return ServiceStartMode.Automatic;
        }

        public bool SetStartupMode(ServiceStartMode serviceStartMode)
        {
            return true;
        }

        public void Start()
        {
            // Raised synchronously on the caller's thread with a fresh EventArgs.
            Started?.Invoke(this, new EventArgs());
        }

        public void Stop()
        {
            Stopped?.Invoke(this, new EventArgs());
        }

        public void StopOrKeepRunning()
        {
            // KeepServiceRunning defaults to false, so Stopped is raised unless it was set to true
            // first.
            if (!KeepServiceRunning)
                Stop();
        }

        public bool IsFirewallPortOpen(int port)
        {
            return true;
        }

        /// <summary>
        /// Both firewall methods report success without touching any port.
        /// </summary>
        public bool SetFirewallPort(int closePort, int openPort)
        {
            return true;
        }

        #endregion Methods
    }
#pragma warning restore CS0067
}
