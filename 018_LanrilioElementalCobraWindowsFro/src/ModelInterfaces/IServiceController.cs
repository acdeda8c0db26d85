using System;
using System.ServiceProcess;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    /// <summary>
    /// Provides methods to control the windows service for the server part of the 
    /// application.
    /// </summary>
    public interface IServiceController
    {
        /// <summary>
        /// Gets more detailed information if the service could not be started
        /// </summary>
        bool CouldNotStart { get; }
        /// <summary>
        /// Gets the running state of the service. 
        /// </summary>
        bool IsRunning { get; }
        /// <summary>
        /// Gets or sets wether the service should keep running when all UAC clients are gone.
        /// Is equivalent to the startup mode being set to automatic, but needs the client to 
        /// have admin rights to change.
        /// </summary>
        bool KeepServiceRunning { get; set; }
        /// <summary>
        /// Retrieves the startup mode of the service.
        /// </summary>
        /// <returns></returns>
        ServiceStartMode GetStartupMode();
        /// <summary>
        /// Sets the startup mode of the service. Only for clients with admin rights.
        /// </summary>
        /// <param name="serviceStartMode"></param>
        /// <returns><see langword="false"/> if the startupmode could not be set</returns>
        /// <exception cref="InvalidOperationException"></exception>
        bool SetStartupMode(ServiceStartMode serviceStartMode);
        /// <summary>
        /// Sets the allowed port on the firewall to the given port. Closes the previously opened port.
        /// </summary>
        /// <param name="closePort"></param>
        /// <param name="openPort"></param>
        bool SetFirewallPort(int closePort, int openPort);
        /// <summary>
        /// Determines if the allowed port for incoming connections is open. 
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        bool IsFirewallPortOpen(int port);
        /// <summary>
        /// An event that is fired when the service has started.
        /// </summary>
        event EventHandler Started;
        /// <summary>
        /// Starts the service if its startup type allows manual start
        /// </summary>
        void Start();
        /// <summary>
        /// An event that is fired when the service has stopped.
        /// </summary>
        event EventHandler Stopped;
        /// <summary>
        /// Stops the service.
        /// </summary>
        void Stop();
        /// <summary>
        /// Use this instead of <see cref="Stop"/> if you want to stop the service but
        /// restart it if the property <see cref="KeepServiceRunning"/> is set to <see langword="true"/>.
        /// </summary>
        void StopOrKeepRunning();
        /// <summary>
        /// An event that is fired when the service cannot be started due to missing user rights.
        /// </summary>
        event EventHandler UnableToStart;
    }
}
