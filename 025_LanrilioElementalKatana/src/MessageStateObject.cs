using System;
using System.Net.Sockets;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// This is used as the state object for an asynchronous socket server.  The connection to the client is packaged as
    /// a socket object.  We accumulate data inside the buffer until it is full.  The message is then considered received.
    /// </summary>
    public class MessageStateObject
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="socket">the client socket we received this new message on</param>
        /// <param name="messageLength">the number of new bytes to receive, e.g., NOT including the 4 header bytes</param>
        public MessageStateObject(Socket socket, UInt32 messageLength)
        {
            this.Socket = socket;
            this.MessageLength = messageLength;
            this.ReceivedBytes = new byte[messageLength];
            this.NumberReceivedBytes = 0;
        }
        
        public Socket Socket { get; protected set; }

        public UInt32 MessageLength { get; protected set; }

        public int NumberReceivedBytes { get; set; }

        public byte[] ReceivedBytes { get; set; }

        public bool AllReceived { get { return this.NumberReceivedBytes == this.MessageLength; } }

        public int RemainingBytesToReceive { get { return (int) (this.MessageLength - this.NumberReceivedBytes); } }
    }
}
