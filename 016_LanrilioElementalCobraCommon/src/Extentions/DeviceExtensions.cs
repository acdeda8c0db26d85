using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    /// <summary>
    /// Extension methods for the Device class.
    /// </summary>
    public static class DeviceExtensions
    {
        /// <summary>
        /// Gets the name for a device that should be shown to the user.
        /// </summary>
        /// <param name="self"> Device being checked </param>
        /// <returns> the string value to use for display</returns>
        public static string GetDeviceName ( this Device self )
        {
            // A display-name entry whose value is null falls back to type and serial. An empty or
            // whitespace value is returned as is.
            if ( self.AdditionalData.TryGetEntry ( AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out AdditionalDataEntry additionalDataDisplay ) )
            {
                return additionalDataDisplay.Value?.ToString () ?? self.DeviceTypeWithSerialNumber;
            }
            else
            {
                return self.DeviceTypeWithSerialNumber;
            }
        }

        /// <summary>
        /// Determines if the a device has a name set beyond just the type and serial number.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static bool HasCustomDeviceName ( this Device self )
        {
            if ( self.AdditionalData.TryGetEntry ( AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out AdditionalDataEntry additionalDataDisplay ) )
            {
                // Whitespace-only names count as no custom name, which is stricter than the check
                // in GetDeviceName.
                return !string.IsNullOrWhiteSpace ( additionalDataDisplay.Value?.ToString () );
            }
            else
            {
                return false;
            }
        }
    }
}
