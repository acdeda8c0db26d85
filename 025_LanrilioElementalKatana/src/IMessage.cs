namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Interface for Command-, Response- or Status-Messages when working with Katana Devices.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Holds the version-specific payload of the message.
        /// </summary>
        object Item { get; set; }
    }
}
