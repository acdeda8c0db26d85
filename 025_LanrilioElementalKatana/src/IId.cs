namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Interface for Command-, Response- or Status-Messages when working with Katana Devices.
    /// </summary>
    public interface IId
    {
        /// <summary>
        /// Identifier carried by a message.
        /// </summary>
        string id { get; set; }
    }
}
