namespace Lanrilio.Elemental.FenXT
{
    public class DeviceFoundEventArgs
    {
        /// <summary>
        /// Creates an event args for detection events.
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="ip"></param>
        public DeviceFoundEventArgs(DeviceInfo deviceInfo, string ip)
        {
            DeviceInfo = deviceInfo;
            IPAddress = ip;
        }

        public DeviceInfo DeviceInfo { get; }
        public string IPAddress { get; }
    }
}
