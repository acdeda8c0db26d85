using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.UacConfigurationTool;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    /// <summary>
    /// This class is used to start and stop the service, without having to use the Windows Service Controller.
    /// </summary>
    public class ServiceController : IDisposable, IServiceController
    {
        /// <summary>
        /// Service name.
        /// </summary>
        private const string SERVICE_NAME = "Lanrilio Cobra";

        /// <summary>
        /// E_FAIL ('Error - Failed due to unspecifed reason') error code.
        /// </summary>
        private const int E_FAIL = -2147467259;

        /// <summary>
        /// Time to wait for the service to begin running.
        /// </summary>
        private const int WAIT_UNTIL_RUN_TIMEOUT = 20;

        /// <summary>
        /// Time to wait between checks.
        /// </summary>
        private const int CHECK_WAIT_TIME = 2000;

        /// <summary>
        /// <see cref="System.ServiceProcess.ServiceController"/> representing the service; initialized in the constructor.
        /// </summary>
        protected System.ServiceProcess.ServiceController serviceController;

        /// <summary>
        /// The <see cref="IUserSettings"/> implementation injected through constructor injection.
        /// </summary>
        private readonly IUserSettings userSettings;

        /// <summary>
        /// Flag marking whether service was running upon initiation.
        /// </summary>
        protected bool serviceWasRunningOnStart;
        
        /// <summary>
        /// Gets flag indicating whether the service was started.
        /// </summary>
        public bool IsRunning => serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running;

        /// <summary>
        /// Gets / sets flag indicating whether to keep the service running upon closing the application.
        /// </summary>
        public bool KeepServiceRunning
        {
            get { return userSettings.KeepServiceRunning; }
            set { userSettings.KeepServiceRunning = value; }
        }

        /// <summary>
        /// Event called when the service has started.
        /// </summary>
        public event EventHandler Started;
        
        /// <summary>
        /// Event called when the service has stopped.
        /// </summary>
        public event EventHandler Stopped;

        /// <summary>
        /// Event called when the service could not be started.
        /// </summary>
        public event EventHandler UnableToStart;

        /// <summary>
        /// Flag indicating when the service stopped before the initialization completed (Win32Exception).
        /// </summary>
        public bool CouldNotStart { get; protected set; }

        /// <summary>
        /// Flag indicating whether the service should be kept alive.
        /// </summary>
        protected bool keepAlive = true;

        /// <summary>
        /// Logger to log the log.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructs with specified user settings.
        /// </summary>
        /// <param name="userSettings">The <see cref="IUserSettings"/> implementation.</param>
        public ServiceController(IUserSettings userSettings)
        {
            this.CouldNotStart = false;
            this.serviceController = new System.ServiceProcess.ServiceController(SERVICE_NAME);

            this.userSettings = userSettings;
        }

        #region Start related methods
        /// <summary>
        /// Start a new task that will be leading with starting the service.
        /// </summary>
        public void Start()
        {
            logger.Trace("Starting service...");
            // Taken before the loop begins. On its first pass the loop only reports an already
            // running service as started when this was true; otherwise it calls Start on the
            // controller.
            serviceWasRunningOnStart = serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running;
            // Runs the polling loop on a thread-pool thread, so Start returns at once and the
            // Started, Stopped and UnableToStart events are raised from that background thread,
            // not from the caller's thread.
            Task.Factory.StartNew(() => startup());
        }

        /// <summary>
        /// Attempt to stop the service.
        /// </summary>
        public void Stop()
        {
            logger.Trace("Stopping service...");
            // Clearing this ends the outer loop in startup once the service reaches Stopped, so
            // Stopped is raised once and no restart is attempted.
            this.keepAlive = false;

            // CanStop reflects the last refreshed state; when it is false the call does nothing
            // and the monitoring loop keeps running.
            if (serviceController.CanStop)
            {
                try
                {
                    serviceController.Stop();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not stop the service.");
                }
            }
        }

        /// <summary>
        /// If <see cref="KeepServiceRunning"/> is set to false, stop the service.
        /// </summary>
        public void StopOrKeepRunning()
        {
            if (!this.KeepServiceRunning)
            {
                this.Stop();
            }
        }
        #endregion

        #region Startup related methods
        /// <summary>
        /// Set the startup mode of the service.
        /// </summary>
        /// <param name="serviceStartMode">The desired <see cref="ServiceStartMode"/> for the service.</param>
        /// <returns>True if the service startup mode was changed successfully; false otherwise.</returns>
        public bool SetStartupMode(ServiceStartMode serviceStartMode)
        {
            try
            {
                logger.Trace($"Changing startup mode to '{serviceStartMode}'.");
                WindowsServiceHelper.ChangeStartMode(serviceController, serviceStartMode);
                return true;
            }
            catch (ExternalException)
            {
                // Weird piece of code in order to be able to run the config tool with elevated rights.
                return useUacConfig("togglestartup", "Could not change startup mode.");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not change startup mode.");
                return false;
            }
        }

        /// <summary>
        /// Get the start-up mode of the service.
        /// </summary>
        /// <returns>The <see cref="ServiceStartMode"/> of the Cobra service.</returns>
        public ServiceStartMode GetStartupMode()
        {
            // Refresh is needed because StartType is cached from the last query and would
            // otherwise miss changes made by the helper tool.
            serviceController.Refresh();
            return serviceController.StartType;
        }
        #endregion

        #region UAC utility methods
        /// <summary>
        /// Check whether <paramref name="port"/> is open in Windows Firewall.
        /// </summary>
        /// <param name="port">The port to check.</param>
        /// <returns>True if port open; false otherwise.</returns>
        public bool IsFirewallPortOpen(int port)
        {
            return FirewallUtils.IsPortOpen(port);
        }
        
        /// <summary>
        /// Set the firewall port to prevent firewall from closing Cobra devices connections.
        /// </summary>
        /// <param name="closePort">The port to close.</param>
        /// <param name="openPort">The port to open.</param>
        public bool SetFirewallPort(int closePort, int openPort)
        {
            // Builds the helper arguments as the verb followed by both ports, e.g. closePort 8080
            // and openPort 9090 give "setfirewallport 8080 9090".
            return useUacConfig(
                $"{"setfirewallport"} {closePort} {openPort}",
                $"Could not set firewall ports '{closePort}', '{openPort}'.");
        }

        /// <summary>
        /// Start UAC config tool for the desired operation. Blocks calling thread for a fraction of time.
        /// </summary>
        /// <param name="args">Command-line arguments.</param>
        /// <param name="errorLog">Error to log if exception has happened.</param>
        /// <returns>True if the app started.</returns>
        private bool useUacConfig(string args, string errorLog)
        {
            try
            {
                // The tool is looked up beside the calling assembly and started with no wait for
                // exit, so a false return only covers a launch failure, not a failure inside the
                // tool.
                Process.Start(
                    Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), "cobrauac.exe"), args);
                logger.Trace("Setting args: '" + args + "'.");
                // Gives the launched tool a short head start; the caller's thread is blocked for
                // this time.
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                logger.Error(ex, errorLog);
                return false;
            }

            return true;
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Flag whether to dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops the service only when the user has not asked to keep it running after the
                // application closes.
                if (!this.KeepServiceRunning)
                {
                    Stop();
                }

                // Disposed after Stop, because Stop still uses this controller.
                serviceController.Dispose();
            }
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// Starting loop - used in a new background thread.
        /// </summary>
        protected void startup()
        {
            do
            {
                logger.Trace("Startup loop begin.");

                try
                {
                    // Refresh is needed before each status check, because the controller caches
                    // the status from the last query.
                    serviceController.Refresh();

                    // On later passes this stays true from Start, so a service that another party
                    // restarted is reported as started without a second Start call.
                    if (serviceWasRunningOnStart && serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        logger.Trace("Service is already started, sending event.");
                        Started?.Invoke(this, new EventArgs());
                    }
                    else
                    {
                        logger.Trace("Starting service.");
                        serviceController.Start();

                        // Waits at most WAIT_UNTIL_RUN_TIMEOUT seconds (20) for the service to
                        // reach Running; the status is checked again below instead of relying on
                        // the timeout exception.
                        serviceController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(WAIT_UNTIL_RUN_TIMEOUT));
                        serviceController.Refresh();

                        if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            logger.Trace("Service is now started.");
                            Started?.Invoke(this, new EventArgs());
                        }
                        else
                        {
                            logger.Error("Unable to start the service.");
                            UnableToStart?.Invoke(this, new EventArgs());
                            break;
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Only an E_FAIL Win32 inner error ends the loop. Any other
                    // InvalidOperationException falls through to the monitoring loops and the
                    // outer loop tries again.
                    var win32Ex = ex?.InnerException as System.ComponentModel.Win32Exception;
                    if (win32Ex != null && win32Ex.HResult == E_FAIL)
                    {
                        logger.Error(ex, "Cannot start the service.");
                        this.CouldNotStart = true;
                        UnableToStart?.Invoke(this, new EventArgs());
                        break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error trying to start the service.");
                    this.CouldNotStart = true;
                    UnableToStart?.Invoke(this, new EventArgs());
                    break;
                }

                // Non-short-circuit &, so both operands are evaluated; polls every CHECK_WAIT_TIME
                // ms (2 s) while the service keeps running and keepAlive is set.
                while (keepAlive & serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    Thread.Sleep(CHECK_WAIT_TIME);
                    serviceController.Refresh();
                }

                logger.Trace("Exited service is running loop!");

                // Waits for a full stop before raising Stopped, so a restart on the next pass does
                // not run against a service that is still stopping.
                while (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    Thread.Sleep(CHECK_WAIT_TIME);
                    serviceController.Refresh();
                }

                logger.Trace("Service has stopped.");
                Stopped?.Invoke(this, new EventArgs());
            } while (keepAlive);
        }
        #endregion
    }
}
