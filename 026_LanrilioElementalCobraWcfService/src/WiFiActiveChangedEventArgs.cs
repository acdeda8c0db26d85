/*
 * Event data holding one Wi-Fi boolean, set by the constructor and writable afterwards.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    public class WiFiActiveChangedEventArgs : EventArgs
    {
        public WiFiActiveChangedEventArgs(bool isWiFiActive)
        {
            IsWiFiActive = isWiFiActive;
        }

        public bool IsWiFiActive { get; set; }
    }
}
