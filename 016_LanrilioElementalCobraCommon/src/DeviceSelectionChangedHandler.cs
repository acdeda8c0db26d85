/*
 * Declares the handler signature receiving device-selection-changed event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void DeviceSelectionChangedHandler(object sender, DeviceSelectionChangedEventArgs e);
}
