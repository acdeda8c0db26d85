using System;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Event handler arguments that pack a received message with some extra data, e.g., the id of the socket.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(IMessage message)
        {
            this.Message = message;
            this.Command = null;
        }

        public MessageReceivedEventArgs(IMessage command, IMessage message)
        {
            this.Message = message;
            this.Command = command;
        }

        public IMessage Message { get; protected set; }

        public IMessage Command { get; protected set; }

        public bool HasCommand
        {
            get { return this.Command != null; }
        }
    }
}
