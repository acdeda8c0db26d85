using Lanrilio.Elemental.Katana.Helpers;
namespace Lanrilio.Elemental.Katana
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Threading;
    using System.Xml.Serialization;
    using System.IO;
    using System.Text;
    using NLog;

    /// <summary>
    /// Communicator class to communicate with Katana software.
    /// </summary>
    /// <example>
    /// <code source="..\..\Examples\Examples.cs" lang="cs" region="Communicator" />
    /// </example>
    public class Communicator
    {
        /// <summary>
        /// Version of communication.
        /// </summary>
        protected Version version;
        /// <summary>
        /// Serializier to read and write xml of messages.
        /// </summary>
        protected XmlSerializer xmlSerializer;
        /// <summary>
        /// End point of connection to Katana.
        /// </summary>
        protected IPEndPoint ipEndPoint;
        /// <summary>
        /// Client socket to connect to Katana.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        protected Socket socket;
        /// <summary>
        /// Event to indicate connection is ready.
        /// </summary>
        protected ManualResetEvent connectDone;
        /// <summary>
        /// Dictionary of sent messages.
        /// </summary>
        protected ConcurrentDictionary<int, IMessage> sentMessages;
        /// <summary>
        /// Timer to check if socket is still connected.
        /// </summary>
        protected Timer checkSocketConnectedTimer;
        /// <summary>
        /// Helper to create command messages.
        /// </summary>
        protected ICommand commandHelper;

        /// <summary>
        /// Event for calling message received event handlers.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived;
        /// <summary>
        /// Event for calling disconnect event handlers.
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// Initializes a new instance of the <see cref="Communicator"/> class.
        /// </summary>
        /// <param name="version">Version of communication.</param>
        /// <example>
        /// Example of using this constructor.
        /// <code source="..\..\Examples\Examples.cs" lang="cs" region="Communicator" />
        /// </example>
        public Communicator(Version version)
        {
            this.version = version;
            commandHelper = CommandHelper.GetCommand(this.version);
            sentMessages = new ConcurrentDictionary<int, IMessage>();

            this.version = version;
            this.connectDone = new ManualResetEvent(false);
            switch (version)
            {
                case Version.V14:
                    xmlSerializer = new XmlSerializer(typeof(V14.Socket.Message));
                    break;
                case Version.V15:
                    xmlSerializer = new XmlSerializer(typeof(V15.Socket.Message));
                    break;
                case Version.V152:
                    xmlSerializer = new XmlSerializer(typeof(V152.Socket.Message));
                    break;
                case Version.V16:
                    xmlSerializer = new XmlSerializer(typeof(V16.Socket.Message));
                    break;
                case Version.V17:
                    xmlSerializer = new XmlSerializer(typeof(V17.Socket.Message));
                    break;
                case Version.V18:
                    xmlSerializer = new XmlSerializer(typeof(V18.Socket.Message));
                    break;
                default:
                    logger.Error($"Version {version} is not supported.");
                    throw new ArgumentOutOfRangeException($"Version {version} is not supported.");
            }
        }

        /// <summary>
        /// Indicates whether Katana is connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.socket != null && this.socket.Connected;
            }
        }

        /// <summary>
        /// Connect to Katana.
        /// </summary>
        /// <param name="ipAddress">IP Address of Katana.</param>
        /// <exception cref="Exception">Timeout or other connection exception.</exception>
        public void Connect(IPAddress ipAddress)
        {
            this.connectDone.Reset();
            this.ipEndPoint = new IPEndPoint(ipAddress, 7827);
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                this.socket.BeginConnect(ipEndPoint, this.connectCallback, this.socket);
            }
            catch (Exception exception)
            {
                logger.Error(exception, $"Unable to connect to {ipAddress}.");
                throw new Exception($"Unable to connect to {ipAddress}.", exception);
            }

            this.connectDone.WaitOne();

            if (!this.socket.Connected)
            {
                logger.Error($"Unable to connect to {ipAddress}, timeout.");
                throw new Exception($"Unable to connect to {ipAddress}, timeout.");
            }
        }

        /// <summary>
        /// Disconnect from Katana.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                checkSocketConnectedTimer.Dispose();
            }
            catch
            {
                // Continue,.
            }

            try
            {
                if (this.socket.Connected)
                {
                    this.socket.Close();
                }
            }
            catch
            {
                // Continue.
            }
        }

        /// <summary>
        /// Send command message asynchronously.
        /// </summary>
        /// <param name="message">Message to send.</param>
        /// <exception cref="Exception">Cannot send message without connection.</exception>
        /// <exception cref="Exception">Message hash no command with Id.</exception>
        /// <example>
        /// Example of sending message and getting response.
        /// <code source="..\..\Examples\Examples.cs" lang="cs" region="SendMessage_Receive" />
        /// </example>
        public void SendMessage(IMessage message)
        {
            if (this.socket == null || !this.socket.Connected)
            {
                logger.Error("Cannot send message without connection.");
                throw new Exception("Cannot send message without connection.");
            }

            if (!typeof(IId).IsAssignableFrom(message.Item.GetType()))
            {
                logger.Error("Message has no command with id.");
                throw new Exception("Message has no command with id.");
            }

            int id;
            if (this.commandHelper.TryGetIdFromMessage(message, out id))
            {
                this.sentMessages.TryAdd(id, message);
            }

            var messageString = this.writeMessageToString(message);
            var msg = this.wrapMessage(Encoding.ASCII.GetBytes(messageString));

            try
            {
                this.socket.BeginSend(msg, 0, msg.Length, SocketFlags.None, this.sendMessageCallback, this.socket);
            }
            catch (Exception exception)
            {
                logger.Error(exception, "Could not send message to Katana.");
                Disconnect();
                this.onDisconnected();
            }
        }

        /// <summary> 
        /// Raise message received event.
        /// </summary>
        /// <param name="e">Message received event arguments.</param>
        protected virtual void onMessageReceived(MessageReceivedEventArgs e)
        {
            MessageReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Raise on disconnected event.
        /// </summary>
        protected virtual void onDisconnected()
        {
            Disconnected?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Create wrapped message of 4-byte length plus message.
        /// </summary>
        /// <param name="message">Message bytes to send.</param>
        /// <returns>Envelope with length of message plus actual message.</returns>
        protected byte[] wrapMessage(byte[] message)
        {
            var lengthBytes = this.intToBigEndianBytes((uint)message.Length);
            var wrappedMessage = new byte[lengthBytes.Length + message.Length];

            lengthBytes.CopyTo(wrappedMessage, 0);
            message.CopyTo(wrappedMessage, lengthBytes.Length);

            return wrappedMessage;
        }

        /// <summary>
        /// Convert big endian bytes to integer.
        /// </summary>
        /// <param name="bytes">Big endian bytes to convert to integer.</param>
        /// <returns>Integer value of bytes.</returns>
        protected uint bigEndianBytesToInt(byte[] bytes)
        {
            return BitConverter.ToUInt32(bytes.Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Convert integer to big endian bytes.
        /// </summary>
        /// <param name="value">Integer value to convert to big endian bytes.</param>
        /// <returns>Big endian bytes of integer value.</returns>
        protected byte[] intToBigEndianBytes(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Create message from xml received from Katana.
        /// </summary>
        /// <param name="messageString">Xml message received.</param>
        /// <returns>Message from xml.</returns>
        protected IMessage getMessageFromString(string messageString)
        {
            var reader = new StringReader(messageString);

            return (IMessage)this.xmlSerializer.Deserialize(reader);
        }

        /// <summary>
        /// Serialize message to xml string.
        /// </summary>
        /// <param name="message">Message to serialize.</param>
        /// <returns>Message as xml string.</returns>
        protected string writeMessageToString(IMessage message)
        {
            var stringWriter = new StringWriter();
            
            try
            {
                this.xmlSerializer.Serialize(stringWriter, message);
            }
            catch (Exception exception)
            {
                throw new Exception("Error writing command message to xml string.", exception);
            }

            return stringWriter.ToString();
        }

        /// <summary>
        /// Finish connection callback.
        /// </summary>
        /// <param name="ar">Asynchronous status.</param>
        protected void connectCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                var s = (Socket)ar.AsyncState;

                // Complete the connection.
                s.EndConnect(ar);

                this.startCheckConnection();
                // Signal that the connection has been made.
                this.connectDone.Set();

                this.startReceiveMessage(s);
            }
            catch (Exception e)
            {
                logger.Error(e, "Exception in connect to Katana callback.");
                this.connectDone.Set();
            }
        }

        /// <summary>
        /// Start receiving incoming messages on socket.
        /// </summary>
        /// <param name="s">Socket to receive messages from.</param>
        protected void startReceiveMessage(Socket s)
        {
            try
            {
                // Prepare to read incoming message length information from server.
                var state = new MessageStateObject(s, 4);

                // Begin receiving the data from the remote device.
                this.socket.BeginReceive(
                    state.ReceivedBytes,
                    state.NumberReceivedBytes,
                    state.RemainingBytesToReceive,
                    SocketFlags.None,
                    this.receivedLengthCallback,
                    state);
            }
            catch (Exception exception)
            {
                logger.Error(exception, "Could not start to receive Katana messages.");
                Disconnect();
            }
        }

        /// <summary>
        /// Finish send message callback.
        /// </summary>
        /// <param name="ar">Asynchronous status.</param>
        protected void sendMessageCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                var s = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                s.EndSend(ar);
            }
            catch (ObjectDisposedException)
            {
                // Ignore this error on disconnect;
            }
            catch (SocketException exception)
            {
                logger.Error(exception, "Exception in send Katana message callback.");
                Disconnect();
                this.onDisconnected();
            }
        }

        /// <summary>
        /// Adds the bytes a receive brought to the state. A receive of no bytes while bytes are
        /// still expected means the Katana closed the connection: it is ended and false returned.
        /// </summary>
        private bool endReceive(IAsyncResult ar, MessageStateObject state)
        {
            var receivedCount = state.Socket.EndReceive(ar);
            if (receivedCount == 0 && !state.AllReceived)
            {
                logger.Error("Katana closed the connection.");
                this.Disconnect();
                this.onDisconnected();
                return false;
            }

            state.NumberReceivedBytes += receivedCount;
            return true;
        }

        /// <summary>
        /// Finish receive data callback.
        /// </summary>
        /// <param name="ar">Asynchronous status.</param>
        protected void receivedLengthCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the current socket from the asynchronous state object.
                var state = (MessageStateObject)ar.AsyncState;

                if (!this.endReceive(ar, state))
                {
                    return;
                }
                if (state.AllReceived)
                {
                    var length = this.bigEndianBytesToInt(state.ReceivedBytes);

                    var messageState = new MessageStateObject(state.Socket, length);

                    this.socket.BeginReceive(
                        messageState.ReceivedBytes,
                        messageState.NumberReceivedBytes,
                        messageState.RemainingBytesToReceive,
                        SocketFlags.None,
                        this.receivedMessageCallback,
                        messageState);
                }
                else
                {
                    // There might be more data, so store the data received so far.
                    // Get the rest of the data.
                    this.socket.BeginReceive(
                        state.ReceivedBytes,
                        state.NumberReceivedBytes,
                        state.RemainingBytesToReceive,
                        SocketFlags.None,
                        this.receivedLengthCallback,
                        state);
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore this error on disconnect;
            }
            catch (SocketException exception)
            {
                logger.Error(exception, "Exception in received Katana message length callback.");
                this.Disconnect();
                this.onDisconnected();
            }
        }

        /// <summary>
        /// Finish receive data callback.
        /// </summary>
        /// <param name="ar">Asynchronous status.</param>
        protected void receivedMessageCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the current socket from the asynchronous state object.
                var state = (MessageStateObject)ar.AsyncState;

                if (!this.endReceive(ar, state))
                {
                    return;
                }
                if (state.AllReceived)
                {
                    var messageString = new string(
                        state.ReceivedBytes.Select(
                            b => (char)b)
                            .ToArray());
                    IMessage receivedMessage;
                    try
                    {
                        receivedMessage =
                            this.getMessageFromString(messageString);
                    }
                    catch (InvalidOperationException exception)
                    {
                        logger.Error(exception, "Could not read received Katana message.");
                        this.startReceiveMessage(state.Socket);
                        return;
                    }

                    int id;
                    var isIdMessage = this.commandHelper.TryGetIdFromMessage(receivedMessage, out id);
                    if (isIdMessage)
                    {
                        IMessage originalMessage;
                        if (sentMessages.TryRemove(id, out originalMessage))
                        {
                            this.onMessageReceived(
                                new MessageReceivedEventArgs(originalMessage, receivedMessage));
                        }
                    }
                    else
                    {
                        this.onMessageReceived(new MessageReceivedEventArgs(receivedMessage));
                    }

                    this.startReceiveMessage(state.Socket);
                }
                else
                {
                    // There might be more data, so store the data received so far.
                    // Get the rest of the data.
                    this.socket.BeginReceive(
                        state.ReceivedBytes,
                        state.NumberReceivedBytes,
                        state.RemainingBytesToReceive,
                        SocketFlags.None,
                        this.receivedMessageCallback,
                        state);
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore this error on disconnect;
            }
            catch (SocketException exception)
            {
                logger.Error(exception, "Exception in received Katana message callback.");
                this.Disconnect();
                this.onDisconnected();
            }
        }

        protected void startCheckConnection()
        {
            checkSocketConnectedTimer 
                = new Timer(this.checkConnectionTimerCallback, null, 2000, 2000);
        }

        protected void checkConnectionTimerCallback(object state)
        {
            if (!this.isSocketConnected())
            {
                logger.Error("Could not communicate with Katana during connection check.");
                this.Disconnect();
                this.onDisconnected();
            }
        }

        protected bool isSocketConnected()
        {
            // ping test to connection
            try
            {
                logger.Trace($"Pinging {ipEndPoint.Address}.");
                var status = new Ping().Send(ipEndPoint.Address).Status;
                if (IPStatus.Success == status)
                {
                    logger.Trace($"Ping to {ipEndPoint.Address} successful.");
                }
                else
                {
                    logger.Warn($"Ping to {ipEndPoint.Address} failed, status is '{status}'.");
                    return false;
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, $"Exception pinging {ipEndPoint.Address}.");
                return false;
            }

            try
            {

                // Ref: https://msdn.microsoft.com/en-us/library/system.net.sockets.socket.connected%28v=vs.110%29.aspx
                return !(this.socket.Poll(1000, SelectMode.SelectRead) && (this.socket.Available == 0))
                       && (this.socket.Connected);
            }
            catch (Exception exception)
            {
                logger.Warn(exception, $"Exception testing socket connection to {ipEndPoint.Address}.");
                return false;
            }
        }

        /// <summary>
        /// Logger for the class.
        /// </summary>
#pragma warning disable SA1401 // Fields must be private
        private static Logger logger = LogManager.GetCurrentClassLogger();
#pragma warning restore SA1401 // Fields must be private
    }
}
