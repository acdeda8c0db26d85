using Lanrilio.Elemental.Downloader;
using Lanrilio.Elemental.Generalized;
using global::Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using global::Lanrilio.Elemental.Katana.Helpers;
using global::Lanrilio.Elemental.Katana.Universal;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Timers;
using Device = global::Lanrilio.Elemental.Katana.Device;
using QueryReading = global::Lanrilio.Elemental.Katana.QueryReading;

namespace Lanrilio.Elemental.Downloader.Katana
{
    /// <summary>
    /// Downloader for one scanner reached by IP. Commands go out through the communicator and their
    /// answers come back as events, matched by message id to the stored callback. SSH runs shell
    /// commands and follows the log, and SFTP fetches reading images.
    /// </summary>
    public class WindowsDownloader : Downloader
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Runs on the scanner's shell when the log is followed. logDataReceived drops any line
        /// containing this text, so the echo of the command itself is not reported as a log line.
        /// </summary>
        private const string tailServerShellCommand = "tail -f /var/log/starlightServer.log";
        #region Member Variables

        protected IPAddress ipAddress = null;
        protected SshClient sshClient = null;
        protected SftpClient sftpClient = null;
        /// <summary>
        /// Keyed by the message id taken from the outgoing command. Each value is an Action of
        /// varying type, and its runtime type decides how success or failure is reported. An id is
        /// removed by either the response or the timeout, whichever comes first, so a callback runs
        /// once.
        /// </summary>
        protected ConcurrentDictionary<int, object> commandCallbacks = null;
        /// <summary>
        /// Optional context per message id, such as a Device or QueryReading, that the response
        /// parser needs. It is only added when an extra is non-null.
        /// </summary>
        protected ConcurrentDictionary<int, object> commandExtras = null;
        /// <summary>
        /// Keyed by timer because the Elapsed event only hands back the timer. The response path
        /// has to search the values linearly to find the timer for an id.
        /// </summary>
        protected ConcurrentDictionary<Timer, int> commandTimeouts = null;

        protected ShellStream shellStream = null;
        /// <summary>
        /// Bytes received from the tail stream, gathered here until a newline completes the line.
        /// </summary>
        protected string logLine = String.Empty;
        #endregion

        #region Constructor

        public WindowsDownloader(IPAddress ipAddress)
        {
            this.ipAddress = ipAddress;

            logger.Trace("Downloader for katana " + this.ipAsStringSafe() + " created.");

            // The version is read over a short-lived SSH session before the communicator and the
            // command set are built, because both depend on it. Any failure here aborts
            // construction.
            try
            {
                OpenSshConnection();
                version = getSoftwareVersion();
                CloseSshConnection();
            }
            catch (FirmwareVersionNotSupportedException ex)
            {
                logger.Error(ex, "Unable to instanciate downloader as software version '" + (ex?.Version ?? "NULL") + "' is not supported.");
                // Rethrown unchanged so callers can still tell an unsupported firmware from other
                // failures.
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not get the katana software version.");
                throw new Exception("Could not get the katana software version.", ex);
            }

            // These dictionaries are created only after the version is known. No command can be
            // sent before the constructor has finished.
            this.commandCallbacks = new ConcurrentDictionary<int, object>();
            this.commandExtras = new ConcurrentDictionary<int, object>();
            this.commandTimeouts = new ConcurrentDictionary<Timer, int>();
            this.communicator = new global::Lanrilio.Elemental.Katana.Communicator(this.version);
            this.command = CommandHelper.GetCommand(version);

            this.communicator.MessageReceived += communicatorMessageReceived;
        }
        #endregion

        #region Open / Close Connection
        /// <summary>
        /// Opens the communicator connection to the scanner
        /// </summary>
        public override void OpenCommunicatorConnection()
        {
            logger.Trace("Opening connection to katana " + this.ipAddress.ToString() + ".");

            this.communicator.Connect(this.ipAddress);
            // The Disconnected handler is attached on every open, so opening twice without closing
            // raises onDisconnected twice per disconnect.
            this.communicator.Disconnected += communicatorDisconnected;
        }
        /// <summary>
        /// Closes the communicator connection.
        /// </summary>
        public override void CloseCommunicatorConnection()
        {
            this.communicator.Disconnect();
        }
        /// <summary>
        /// Opens the SshClient for Commandline prompting on the scanner.
        /// </summary>
        public override void OpenSshConnection()
        {
            logger.Trace("Opening SSH connection to katana " + this.ipAsStringSafe() + ".");

            // Each open replaces the field with a new client. StartFollowLog and the constructor
            // rely on this to get a fresh session.
            this.sshClient = new SshClient(getConnectionInfo());
            this.sshClient.Connect();

            if (!this.sshClient.IsConnected)
            {
                logger.Error("Connection failed on trying to connect to " + this.ipAsStringSafe() + ".");
                CloseSshConnection();
                throw new Exception("Connection failed but no exception was throw.");
            }
        }
        /// <summary>
        /// Closes the SshClient connection.
        /// </summary>
        public override void CloseSshConnection()
        {
            logger.Trace("Trying to close SSH connection to katana " + this.ipAsStringSafe() + ".");

            // The client is disposed only while connected. A client that failed to connect stays
            // undisposed.
            if ((this.sshClient != null) && (this.sshClient.IsConnected))
            {
                this.sshClient.Disconnect();
                this.sshClient.Dispose();
            }
        }
        /// <summary>
        /// Open a connection to the underlying Scanners Linux Filesystem.
        /// </summary>
        public override void OpenSftpConnection()
        {
            logger.Trace("Opening SFTP connection to katana " + this.ipAsStringSafe() + ".");

            this.sftpClient = new SftpClient(getConnectionInfo());
            this.sftpClient.Connect();

            if (!this.sftpClient.IsConnected)
            {
                this.CloseSftpConnection();
                throw new Exception("Connection failed but no exception was throw.");
            }
        }
        /// <summary>
        /// Close the Connection to the underlying Scanners Linux Filesystem.
        /// </summary>
        public override void CloseSftpConnection()
        {
            logger.Trace("Trying to close SFTP connection to katana " + this.ipAsStringSafe() + ".");

            if ((this.sftpClient != null) && (this.sftpClient.IsConnected))
            {
                this.sftpClient.Disconnect();
                this.sftpClient.Dispose();
            }
        }
        #endregion

        #region user level commands
        /// <summary>
        /// Login to the device with the setup password.
        /// </summary>
        public override void Login(string password, Action<bool> callbackAction)
        {
            logger.Trace("Login to katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.Login(password);
            // Every command here uses a 10 second timeout. The reading queries use 120 seconds,
            // since they can return the whole reading list.
            this.sendCommand(callbackAction, commandMessage, null, 10);
        }

        /// <summary>
        /// Logs out of the currently logged on user.
        /// </summary>
        public override void Logout(Action<bool> callbackAction)
        {
            logger.Trace("Logout from katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.Logout();
            this.sendCommand(callbackAction, commandMessage, null, 10);
        }

        /// <summary>
        /// Gets the model type of the connected Device.
        /// </summary>
        public override void GetDevice(Action<Device> callbackAction)
        {
            logger.Trace("Get device from katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.GetSettings();
            // This is a chain of two commands. The settings response yields a Device, and that
            // Device is then passed as the extra of the spectrometer-info command, so
            // spectrometerInfoReceived can set its DeviceType before callbackAction gets it. A
            // failed settings command gives no Device, and callbackAction gets null at once.
            this.sendCommand(
                new Action<global::Lanrilio.Elemental.Katana.Device>((global::Lanrilio.Elemental.Katana.Device device) =>
                {
                    if (device == null)
                    {
                        callbackAction?.Invoke(null);
                        return;
                    }

                    logger.Trace("Get spectrometer info from katana " + this.ipAsStringSafe() + ".");

                    IMessage commandSpectrometerInfo = this.command.GetSpectrometerInfo();
                    this.sendCommand(callbackAction, commandSpectrometerInfo, device, 10);
                }),
                commandMessage,
                null,
                10);
        }

        /// <summary>
        /// Gets the currently configured Data Entry Prompts.
        /// </summary>
        public override void GetDataEntryPrompts(Action<string[]> callbackAction)
        {
            logger.Trace("Get data entry prompts from katana " + this.ipAsStringSafe() + ".");

            IMessage command = this.command.GetDataEntryPrompts();
            this.sendCommand(callbackAction, command, null, 10);
        }

        /// <summary>
        /// Sets a provided Data Entry value at the scanner.
        /// </summary>
        public override void SetDataEntry(string prompt, string entry, Action<bool> callbackAction)
        {
            logger.Trace("Set data entry " + (prompt??"NULL") + " to katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.SetDataEntry(prompt, entry);
            this.sendCommand(callbackAction, commandMessage, null, 10);
        }
        /// <summary>
        /// Sets the result tag to write to an analysis results file.
        /// </summary>
        public override void SetTag(string tag, Action<bool> callbackAction)
        {
            logger.Trace("Set tag " + (tag??"NULL") + " to katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.SetTag(tag);
            this.sendCommand(callbackAction, commandMessage, null, 10);
        }
        /// <summary>
        /// Performs a scan with the currently configured settings at the scanner.
        /// </summary>
        public override void TakeScan(DrillDown drillDownLevel, Action<Reading> callbackAction, Device device)
        {
            logger.Trace("Clear results from katana " + this.ipAsStringSafe() + ".");

            IMessage commandClear = this.command.ClearResults();
            // The scan is sent only from the callback of ClearResults. A plain Action has no
            // failure signal, so if the clear fails or times out, callbackFail passes to
            // callbackDefault and the scan still runs.
            this.sendCommand(
                new Action(() =>
                {
                    logger.Trace($"Take scan with { drillDownLevel } with katana { this.ipAsStringSafe() }.");

                    IMessage commandMessage = this.command.TakeScan(drillDownLevel);
                    this.sendCommand(callbackAction, commandMessage, device, 10);
                }),
                commandClear,
                null,
                10);
        }
        /// <summary>
        /// Gets a list of all readings currently available on the scanner.
        /// </summary>
        public override void QueryReadings(Action<IQueryReading[]> callbackAction, Device device)
        {
            logger.Trace("Query all readings from katana " + this.ipAsStringSafe() + ".");

            IMessage commandMessage = this.command.QueryReadings();
            this.sendCommand(callbackAction, commandMessage, device, 120);
        }
        /// <summary>
        /// Gets a list of all readings taken since and at the given Date and Time.
        /// </summary>
        public override void QueryReadings(DateTime startDateTime, Action<IQueryReading[]> callbackAction, Device device)
        {
            logger.Trace("Query readings staring at " + startDateTime.ToString() + " from katana " + this.ipAsStringSafe() + ".");

            // The end of the range is the local time at the moment of the call, so readings taken
            // after sending are not included.
            IMessage commandMessage = this.command.QueryReadings(startDateTime, DateTime.Now);
            this.sendCommand(callbackAction, commandMessage, device, 120);
        }
        /// <summary>
        /// Download a readings details, according to a previously received List of readings.
        /// </summary>
        public override void DownloadReading(IQueryReading queryReading, Action<Reading> callbackAction)
        {
            logger.Trace($"Download reading number {queryReading.Number} from katana {this.ipAsStringSafe()}.");

            IMessage commandMessage = this.command.DownloadReading(queryReading.Number);
            // The query reading goes along as the extra. Its number identifies the download, and
            // it is used for the error log and for building the Reading.
            this.sendCommand(callbackAction, commandMessage, queryReading, 10);
        }
        /// <summary>
        /// Start logging to the scanners log file.
        /// </summary>
        /// message notification
        /// reported by "onLogReceived" followed by string object
        public override void StartFollowLog()
        {
            try
            {
                this.OpenSshConnection();

                // The shell opens on its own SSH session through OpenSshConnection. That replaces
                // sshClient, so any earlier client held in the field is no longer reachable from
                // here.
                this.shellStream = this.sshClient.CreateShellStream("logstream", 16384, 16384, 0 , 0 , 16384);
                // The command line is echoed back through the stream. logDataReceived filters out
                // that echo.
                this.shellStream.WriteLine(WindowsDownloader.tailServerShellCommand);

                this.shellStream.DataReceived += this.logDataReceived;
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets no sign that following did not start.
                logger.Error(ex, "Could not start to follow the log file of the katana.");
            }
        }
        /// <summary>
        /// Stops following the log file of the scanner.
        /// </summary>
        public override void StopFollowLog()
        {
            // A null shellStream means following is not active. In that case the SSH connection is
            // left as it is.
            if (this.shellStream != null)
            {
                this.shellStream.DataReceived -= this.logDataReceived;
                this.shellStream.Dispose();
                this.shellStream = null;

                this.CloseSshConnection();
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Cleares any open connections and stops any active logging operations.
        /// </summary>
        public void Dispose()
        {
            // Each close step is wrapped on its own, so a failure in one still lets the others
            // run.
            try
            {
                this.StopFollowLog();
            }
            catch { }
            try
            {
                this.CloseCommunicatorConnection();
            }
            catch { }
            try
            {
                this.CloseSftpConnection();
            }
            catch { }

            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region send & receive messages
        #region send command
        /// <summary>
        /// Sends a messages through the communicator and remebers its callback action.
        /// </summary>
        /// <param name="callbackAction">The action that should be called as soon as the response to this message arrives.</param>
        /// <param name="commandMessage">The message to be send.</param>
        /// <param name="extra">Some message types have to transfer additional information. This object will be given back when the message is send back.</param>
        protected void sendCommand(object callbackAction, IMessage commandMessage, object extra=null, double timeoutTimeSeconds = 10)
        {
            // The callback is registered before the message is sent, so a fast response cannot
            // arrive before its id is known. A duplicate id throws here, before anything is sent.
            int id = this.addCommandCallback(callbackAction, commandMessage);

            if (extra != null)
            {
                this.commandExtras.TryAdd(id, extra);
            }

            // The timer starts before sending, so the timeout also covers the send itself.
            this.startTimeoutTimer(id, timeoutTimeSeconds);

            this.communicator.SendMessage(commandMessage);
        }

        /// <summary>
        /// Adds the given action to the callback list.
        /// </summary>
        /// <param name="callbackAction">The action to be remebered for the given message.</param>
        /// <param name="commandMessage">The message to remeber the calback for.</param>
        /// <returns>The id the message will have on the response.</returns>
        protected int addCommandCallback(object callbackAction, IMessage commandMessage)
        {
            int id = 0;
            // The return value is ignored. If no id can be read, id stays 0, and every such
            // command shares key 0, so a second one fails TryAdd until the first resolves.
            this.command.TryGetIdFromMessage(commandMessage, out id);

            if (!this.commandCallbacks.TryAdd(id, callbackAction))
            {
                throw new Exception("Unable to add command to callback dictionary.");
            }

            return id;
        }

        /// <summary>
        /// Start a timeout for a message.
        /// </summary>
        /// <param name="id">The id of the message this timer belongs to.</param>
        /// <param name="timeoutTimeSeconds">The timeout time in seconds.</param>
        protected void startTimeoutTimer(int id, double timeoutTimeSeconds)
        {
            // Seconds are turned into milliseconds. For example, 120 becomes 120000 ms. AutoReset
            // false means the timer fires once.
            Timer timeoutTimer = new Timer(timeoutTimeSeconds * 1000);
            timeoutTimer.AutoReset = false;
            if (!this.commandTimeouts.TryAdd(timeoutTimer, id))
            {
                throw new Exception("Unable to add timeout timer to dictionary.");
            }

            timeoutTimer.Elapsed += timeoutTimerElapsed;
            timeoutTimer.Start();

        }

        /// <summary>
        /// Is fired as soon as the timeout timer assocated with the id elapsed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void timeoutTimerElapsed(object sender, ElapsedEventArgs e)
        {
            logger.Warn("Timeout timer of katana " + this.ipAsStringSafe() + " has elapsed.");

            Timer timer = sender as Timer;
            timer.Stop();

            int id = 0;
            object actionObject;

            // The callback is failed only if this timer still owns the id. If the response already
            // removed it, the timeout does nothing beyond disposing the timer.
            if ((this.commandTimeouts.TryRemove(timer, out id)) && this.commandCallbacks.TryRemove(id, out actionObject))
            {
                this.callbackFail(actionObject);
            }

            timer.Dispose();
        }
        #endregion

        #region receive message
        /// <summary>
        /// The default implementation of a command response to the SSH connection as text.
        /// </summary>
        /// <param name="command">The command to be send to the scanner.</param>
        /// <returns>The Linux response of the command sender to the scanners ash shell.</returns>
        protected override string executeCommand(string command)
        {
            return this.sshClient.CreateCommand(command).Execute();
        }

        /// <summary>
        /// Downloads a file from the scanner sends it back as a Steam.
        /// </summary>
        /// <param name="filename">The fileneme with path of the file to be downloaded.</param>
        /// <returns>The content as a Stream.</returns>
        protected override Stream getFile(string filename)
        {
            logger.Trace("Downloading file " + (filename ?? "NULL") + " from katana " + this.ipAsStringSafe());

            // The stream position is left at the end after the download. A reader may need to seek
            // back to 0 first.
            Stream filestream = new MemoryStream();
            this.sftpClient.DownloadFile(filename, filestream);

            return filestream;
        }

        protected ConnectionInfo getConnectionInfo()
        {
            // Both SSH and SFTP log in as root with a fixed password on port 22.
            AuthenticationMethod authenticationMethod = new PasswordAuthenticationMethod("root", "<ssh-password>");
            ConnectionInfo connectionInfo = new ConnectionInfo(this.ipAddress.ToString(), 22,"root", authenticationMethod);
            return connectionInfo;
        }

        /// <summary>
        /// Is called as soon as the communicator receives a message.
        /// </summary>
        protected void communicatorMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            logger.Trace("Message received from katana " + this.ipAsStringSafe() + ".");

            // Messages that carry a command are responses to requests. All others are unsolicited
            // status updates.
            if (e.HasCommand)
            {
                commandResponseReceived(e);
            }
            else
            {
                this.statusMessageReceived(e);
            }
        }

        /// <summary>
        /// delegates closed connection
        /// </summary>
        protected void communicatorDisconnected(object sender, EventArgs e)
        {
            this.onDisconnected(new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_IP, this.ipAddress.ToString(), null));
        }

        /// <summary>
        /// Handles all command responses received from the communicator.
        /// Manages to call the right callback action.
        /// </summary>
        protected void commandResponseReceived(MessageReceivedEventArgs e)
        {
            logger.Trace("Response received from katana " + this.ipAsStringSafe() + ".");

            int id = 0;
            object actionObject = null;
            // If no id can be parsed, actionObject stays null and id stays 0. The response is
            // still dispatched, so the handlers below must accept a null callback.
            if (this.command.TryGetIdFromMessage(e.Command, out id))
            {
                logger.Trace($"response read: { this.ipAsStringSafe() } -> id: { id }.");

                // The timer is found through a linear search over the values, because the
                // dictionary is keyed by timer.
                Timer matchingTimeout = this.commandTimeouts.FirstOrDefault(keyValuePair => keyValuePair.Value == id).Key;
                if (matchingTimeout != null)
                {
                    int value = 0;
                    this.commandTimeouts.TryRemove(matchingTimeout, out value);
                    matchingTimeout.Stop();
                    matchingTimeout.Dispose();
                }

                // If there is no callback, the timeout already fired and failed it. The late
                // response is dropped.
                if (!this.commandCallbacks.TryRemove(id, out actionObject))
                {
                    return;
                }
            }

            object extra = null;
            this.commandExtras.TryRemove(id, out extra);
            logger.Trace($"response read: { this.ipAsStringSafe() } -> removed id from command extras.");

            // The response type comes from the message body, not from the callback type. Each case
            // casts the callback, and a mismatched cast gives null, so the callback is not
            // invoked.
            ResponseType responseType = ResponseHelper.GetResponse(version).GetResponseType(e.Message);
            switch (responseType)
            {
                case ResponseType.Error:
                    this.errorReceived(e, actionObject, extra);
                    break;

                case ResponseType.Settings:
                    // A DeviceInfo response answers both GetDevice and settings-style commands
                    // that expect a bool, so the branch depends on the callback type.
                    if (actionObject is Action<Device>)
                    {
                        this.deviceReceived(e, actionObject as Action<Device>);
                    }
                    else if (actionObject is Action<bool>)
                    {
                        this.callbackSuccess(actionObject as Action<bool>);
                    }
                    break;
                case ResponseType.SpectrometerInfo:
                    this.spectrometerInfoReceived(e, actionObject, extra as Device);
                    break;

                case ResponseType.DataEntryPrompts:
                    this.dataEntryPromptsReceived(e, actionObject as Action<string[]>);
                    break;

                case ResponseType.QueryReading:
                    this.queryReadingReceived(e, actionObject as Action<IQueryReading[]>, extra as Device);
                    break;

                case ResponseType.Reading:
                    this.readingReceived(e, actionObject as Action<Reading>, extra as QueryReading);
                    break;

                case ResponseType.QueryReadingAndReading:
                    this.queryReadingWithReadingReceived(e, actionObject as Action<Reading>, extra as Device);
                    break;

                case ResponseType.Empty:
                    this.callbackSuccess(actionObject);
                    break;

                default:
                    this.callbackDefault(actionObject);
                    break;
            }
        }

        /// <summary>
        /// Is called as soon as an error has been received and calls back the callback action.
        /// </summary>
        /// <param name="e"></param>
        protected void errorReceived(MessageReceivedEventArgs e, object actionObject, object extra)
        {
            logger.Trace("Error received from katana " + this.ipAsStringSafe() + ".");

            Error error = ResponseHelper.GetResponse(version).GetError(e.Message);

            switch (error)
            {
                case Error.InvalidPassword:
                    logger.Error("Invalid password to log on at Katana.");
                    break;

                case Error.InsufficientPermissions:
                    logger.Error("Insufficient permissions on Katana for this operation.");
                    break;

                case Error.NoSuchResult:
                    QueryReading queryReading = extra as QueryReading;
                    if (queryReading != null)
                    {
                        logger.Error($"Katana result not found, result number { queryReading.Number } " +
                            $"from { queryReading.TimeStamp }, xml file { queryReading.XmlFileName }.");
                    }
                    else
                    {
                        logger.Error($"Katana result not found, no query reading details available.");
                    }

                    break;
                case Error.ErrorFetchingResult:
                    QueryReading queryReadingRead = extra as QueryReading;
                    if (queryReadingRead != null)
                    {
                        logger.Error($"Error fetching Katana result number {queryReadingRead.Number } " +
                            $"from {queryReadingRead.TimeStamp }, xml file {queryReadingRead.XmlFileName }.");
                    }
                    else
                    {
                        logger.Error($"Error fetching Katana result, no query reading details available.");
                    }

                    break;

                case Error.SystemCommandFailed:
                    logger.Error("Katana system command failed.");
                    break;

                case Error.NoSuchDataEntryPrompt:
                    logger.Error("Katana has no such data entry prompt.");
                    break;

                case Error.UnknownCommand:
                    logger.Error($"Katana command unknown.");
                    break;

                default:
                    logger.Error($"Got Katana error '{ error.ToString() }'." +
                        $"Command was '{e?.Command?.Item?.GetType()?.ToString() ?? "NULL"}'");
                    break;
            }

            // Every error ends by failing the callback, whatever the error kind.
            this.callbackFail(actionObject);
        }

        /// <summary>
        /// In case of any error is call the given callback action.
        /// </summary>
        protected void callbackFail(object actionObject)
        {
            // The failure value depends on the callback type. Bool callbacks get false, and
            // device, reading, query and prompt callbacks get null. Any other type goes to
            // callbackDefault.
            if (actionObject is Action<bool>)
            {
                Action<bool> callbackAction = (actionObject as Action<bool>);
                callbackAction?.Invoke(false);
            }
            else if (actionObject is Action<Device>)
            {
                Action<Device> callbackAction = (actionObject as Action<Device>);
                callbackAction?.Invoke(null);
            }
            else if (actionObject is Action<global::Lanrilio.Elemental.Generalized.Reading>)
            {
                Action<Reading> callbackAction = (actionObject as Action<global::Lanrilio.Elemental.Generalized.Reading>);
                callbackAction?.Invoke(null);
            }
            else if (actionObject is Action<IQueryReading[]>)
            {
                Action<IQueryReading[]> callbackAction = (actionObject as Action<IQueryReading[]>);
                callbackAction?.Invoke(null);
            }
            else if (actionObject is Action<string[]>)
            {
                Action<string[]> callbackAction = (actionObject as Action<string[]>);
                callbackAction?.Invoke(null);
            }
            else
            {
                callbackDefault(actionObject);
            }
        }

        /// <summary>
        /// In case of any success is call the given callback action.
        /// </summary>
        protected void callbackSuccess(object actionObject)
        {
            if (actionObject is Action<bool>)
            {
                Action<bool> callbackAction = (actionObject as Action<bool>);
                callbackAction?.Invoke(true);
            }
            else
            {
                callbackDefault(actionObject);
            }
        }

        /// <summary>
        /// In case of any success is call the given callback action.
        /// </summary>
        protected void callbackDefault(object actionObject)
        {
            // Plain Actions, such as the TakeScan chain, run here on both success and failure.
            // They cannot tell the two apart.
            if (actionObject is Action<object>)
            {
                Action<object> callbackAction = (actionObject as Action<object>);
                callbackAction?.Invoke(null);
            }
            else if (actionObject is Action)
            {
                Action callbackAction = (actionObject as Action);
                callbackAction?.Invoke();
            }
            else
            {
                logger.Error("Could not call back in callbackDefault. Action object was " + (actionObject?.GetType()?.ToString() ?? "NULL"));
            }
        }

        /// <summary>
        /// Handles received Device data and calls back the callbakc action.
        /// </summary>
        protected void deviceReceived(MessageReceivedEventArgs e, Action<Device> callbackAction)
        {
            global::Lanrilio.Elemental.Katana.Device device = ResponseHelper.GetResponse(version).GetDevice(e.Message);

            if (callbackAction != null)
                callbackAction(device);
        }
        /// <summary>
        /// Handles received Device data and calls back the callbakc action.
        /// </summary>
        protected void spectrometerInfoReceived(MessageReceivedEventArgs e, object actionObject, Device device)
        {
            SpectrometerInfo spectrometerInfo = ResponseHelper.GetResponse(version).GetSpectrometerInfo(e.Message);

            // A null device means GetSpectrometerInfo was called on its own. A device means this
            // is the second step of GetDevice.
            if ((device == null) && (actionObject is Action<SpectrometerInfo>))
            {
                (actionObject as Action<SpectrometerInfo>)?.Invoke(spectrometerInfo);
                return;
            }

            if ((device != null) && (actionObject is Action<Device>))
            {
                Action<Device> callbackAction = actionObject as Action<Device>;
                // The model is chosen from the pixel count. 4094 pixels means KT_100S, 3648 means
                // KT_100, and any other count falls back to KT_100S.
                if (spectrometerInfo.NumberOfPixels == 4094)
                {
                    device.DeviceType = DeviceType.KT100S;
                }
                else if (spectrometerInfo.NumberOfPixels == 3648)
                {
                    device.DeviceType = DeviceType.KT100;
                }
                else
                {
                    logger.Warn("Invalid number of pixels for this Katana device. Cannot decide KT-100 or KT-100S. Fallback to KT-100S");
                    device.DeviceType = DeviceType.KT100S;
                }

                callbackAction?.Invoke(device);
            }
        }

        /// <summary>
        /// Handles received DataEntry Prompts and calls back the callbakc action.
        /// </summary>
        protected void dataEntryPromptsReceived(MessageReceivedEventArgs e, Action<string[]> callbackAction)
        {
            string[] prompts = ResponseHelper.GetResponse(version).GetDataEntryPromts(e.Message);
            if (callbackAction != null) callbackAction(prompts);
        }

        /// <summary>
        /// Handles received Query Reading and calls back the callbakc action.
        /// </summary>
        protected void queryReadingReceived(MessageReceivedEventArgs e, Action<IQueryReading[]> callbackAction, Device device)
        {
            logger.Trace("queryReadingReceived");
            IQueryReading[] reading = ResponseHelper.GetResponse(version).GetQueryReadings(e.Message, device);

            if (callbackAction != null) callbackAction(reading);
        }
        /// <summary>
        /// Handles received Reading and calls back the callbakc action.
        /// </summary>
        protected void readingReceived(MessageReceivedEventArgs e, Action<Reading> callbackAction, QueryReading queryReading)
        {
            logger.Trace("readingReceived");

            string[] imageNamesToDouwnload = ResponseHelper.GetResponse(version).GetReadingImagesToDownload(e.Message);

            logger.Trace("Get images to download");

            var images = new System.Collections.Generic.List<Image>();
            // SFTP is only opened if the reading lists images. One session is used to fetch all of
            // them.
            if (imageNamesToDouwnload.Any())
            {
                this.OpenSftpConnection();

                foreach (string imageName in imageNamesToDouwnload)
                {
                    Image image = this.downloadImage(imageName);
                    // An image that could not be downloaded is skipped, so the reading can have
                    // fewer images than were listed.
                    if (image != null)
                    {
                        images.Add(image);
                    }
                }

                // This close is skipped if a download throws, which leaves the SFTP client
                // connected.
                this.CloseSftpConnection();
            }

            logger.Trace("get Reading");
            Reading reading = ResponseHelper.GetResponse(version).GetReading(e.Message, queryReading, images.ToArray());

            logger.Trace("relay get Reading with callback");
            if (callbackAction != null) callbackAction(reading);
        }
        /// <summary>
        /// Handles received Reading and calls back the callbakc action.
        /// </summary>
        protected void queryReadingWithReadingReceived(MessageReceivedEventArgs e, Action<Reading> callbackAction, Device device)
        {
            logger.Trace("queryReadingWithReadingReceived");

            string[] imageNamesToDouwnload = ResponseHelper.GetResponse(version).GetReadingImagesToDownload(e.Message);

            var images = new System.Collections.Generic.List<Image>();
            if (imageNamesToDouwnload.Any())
            {
                this.OpenSftpConnection();

                foreach (string imageName in imageNamesToDouwnload)
                {
                    Image image = this.downloadImage(imageName);
                    if(image != null)
                    {
                        images.Add(image);
                    }
                }

                this.CloseSftpConnection();
            }

            Reading reading = ResponseHelper.GetResponse(version).GetQueryReadingWithReading(e.Message, device, images.ToArray());
            if (callbackAction != null) callbackAction(reading);
        }
        #endregion

        #endregion

        #region handle status messages

        protected void statusMessageReceived(MessageReceivedEventArgs e)
        {
            logger.Trace("Status received from katana " + this.ipAsStringSafe() + ".");

            try
            {
                global::Lanrilio.Elemental.Katana.StatusType statusType = StatusHelper.GetStatus(version).GetStatusType(e.Message);
                try
                {
                    switch (statusType)
                    {
                        case global::Lanrilio.Elemental.Katana.StatusType.Battery:
                            global::Lanrilio.Elemental.Katana.Universal.BatteryStatus batteryStatus = StatusHelper.GetStatus(version).GetBatteryStatus(e.Message);
                            this.onBatteryStatusUpdate(batteryStatus);
                            break;
                        // The shutdown status is parsed, but no event is raised for it.
                        case global::Lanrilio.Elemental.Katana.StatusType.Shutdown:
                            bool shutdownStatus = StatusHelper.GetStatus(version).GetShutdownStatus(e.Message);
                            break;
                        case global::Lanrilio.Elemental.Katana.StatusType.TEC:
                            TecStatus tecStatus = StatusHelper.GetStatus(version).GetTECStatusData(e.Message);
                            this.onTecStatusUpdate(tecStatus);
                            break;
                        case global::Lanrilio.Elemental.Katana.StatusType.Filesystem:
                            FilesystemStatus filesystemStatus = StatusHelper.GetStatus(version).GetFilesystemStatus(e.Message);
                            this.onFilesystemStatusUpdate(filesystemStatus);
                            break;
                        // Status replies and unknown statuses are ignored without any log entry.
                        case global::Lanrilio.Elemental.Katana.StatusType.Unsupported:
                            return;
                    }
                }
                catch (Exception ex)
                {
                    // A parse error in one status is logged, and handling of later messages goes
                    // on.
                    logger.Error(ex, "Could not get status of type " + statusType.ToString() + " from katana " + this.ipAsStringSafe() + ".");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not get status type from katana " + this.ipAsStringSafe() + ".");
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Dispose any elements
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            logger.Trace("Disposing katana downloader.");

            if (disposing)
            {
                // Only SSH is closed here. The public Dispose closes the log stream, the
                // communicator and SFTP before this runs.
                this.CloseSshConnection();
            }
        }

        /// <summary>
        /// Returns the IP as string ot the string "NULL" in case of null reference.
        /// </summary>
        /// <returns></returns>
        protected string ipAsStringSafe()
        {
            return this.ipAddress?.ToString() ?? "NULL";
        }
        #endregion

        #region Log stuff

        protected void logDataReceived(object sender, ShellDataEventArgs e)
        {
            foreach (byte data in e.Data)
            {
                // Each byte is cast straight to a char, so only single-byte characters come
                // through intact. Multi-byte UTF-8 text is split into separate characters.
                char character = (char)data;
                this.logLine = this.logLine + character;

                // The line passed on still ends with its newline, and a CR just before it is kept
                // too.
                if (character == '\n')
                {
                    if (!this.logLine.Contains(WindowsDownloader.tailServerShellCommand))
                    {
                        this.onLogReceived(this.logLine);
                    }

                    this.logLine = String.Empty;
                }
            }
        }


        #endregion
    }
}
