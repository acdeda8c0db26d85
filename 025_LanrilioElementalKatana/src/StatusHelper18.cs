/*
 * Reads a received status message, reports what kind of status it carries, and converts its
 * payload into the version-neutral Universal status objects. Every method accepts the payload
 * either bare in the message's Item or wrapped one level deep inside a Status item, and unwraps it
 * before checking its type. A caller can use GetStatusType to choose an extraction method; each
 * extraction method throws if the payload is not the type it expects.
 */
using System;
using Lanrilio.Elemental.Katana.V18.Socket;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Implements IStatus for messages whose payload types come from the V18.Socket namespace.
    /// </summary>
    public class StatusHelper18 : IStatus
    {
        public StatusType GetStatusType(IMessage statusMessage)
        {
            var payloadType = statusMessage?.Item?.GetType();
            // A Status item is only a wrapper, so the type of its inner Item decides the result;
            // only one level of wrapping is removed.
            if (payloadType.Equals(typeof(Status)))
            {
                payloadType = ((Status) statusMessage?.Item)?.Item.GetType();
            }

            // Checks run in a fixed order and the first match wins; for example, a Status wrapping
            // a WifiStatus passes the five earlier checks and returns StatusType.Wifi.
            if (payloadType.Equals(typeof(BatteryStatus)))
            {
                return StatusType.Battery;
            }

            if (payloadType.Equals(typeof(DateTime)))
            {
                return StatusType.DateTime;
            }

            if (payloadType.Equals(typeof(FilesytemsInfo)))
            {
                return StatusType.Filesystem;
            }

            if (payloadType.Equals(typeof(ShutdownStatus)))
            {
                return StatusType.Shutdown;
            }

            if (payloadType.Equals(typeof(TECStatus)))
            {
                return StatusType.TEC;
            }

            if (payloadType.Equals(typeof(WifiStatus)))
            {
                return StatusType.Wifi;
            }

            // Any other payload type, including a Status wrapping an unlisted type, ends here
            // instead of throwing.
            return StatusType.Unsupported;
        }

        // Get the TEC status information out of a status message.
        public Universal.TecStatus GetTECStatusData(IMessage statusMessage)
        {
            TECStatus statusMessageItem;
            if (statusMessage?.Item.GetType() == typeof(Status))
            {
                statusMessageItem = (statusMessage?.Item as Status)?.Item as TECStatus;
            }
            else
            {
                statusMessageItem = statusMessage?.Item as TECStatus;
            }

            // Reached when the payload, bare or unwrapped, is not a TECStatus; each extraction
            // method below has the same guard.
            if (statusMessageItem == null)
            {
                throw new Exception("Could not get the message item as version 1.6 TEC status.");
            }

            return new Universal.TecStatus(statusMessageItem.isReady, statusMessageItem.isOvertemp, statusMessageItem.setPoint, statusMessageItem.temperature);
        }

        // Get the battery status information out of a status message.
        public Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
        {
            BatteryStatus statusMessageItem;
            if (statusMessage?.Item.GetType() == typeof(Status))
            {
                statusMessageItem = (statusMessage?.Item as Status)?.Item as BatteryStatus;
            }
            else
            {
                statusMessageItem = statusMessage?.Item as BatteryStatus;
            }

            if (statusMessageItem == null)
            {
                throw new Exception("Could not get the message item as version 1.7 battery status.");
            }

            return new Universal.BatteryStatus(statusMessageItem.batteryLife, statusMessageItem.isCharging,
                statusMessageItem.batteryPresent, statusMessageItem.acPresent);
        }

        // Get the shutdown status information out of a status message.
        public bool GetShutdownStatus(IMessage statusMessage)
        {
            ShutdownStatus statusMessageItem;
            if (statusMessage?.Item.GetType() == typeof(Status))
            {
                statusMessageItem = (statusMessage?.Item as Status)?.Item as ShutdownStatus;
            }
            else
            {
                statusMessageItem = statusMessage?.Item as ShutdownStatus;
            }

            if (statusMessageItem == null)
            {
                throw new Exception("Could not get the message item as version 1.7 shutdown status.");
            }

            // Only the shutting-down flag is returned; no other field of the payload is read.
            return statusMessageItem.isShuttingDown;
        }

        // Get the filesystem status information out of a status message.
        public Universal.FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
        {
            FilesytemsInfo statusMessageItem;
            if (statusMessage?.Item.GetType() == typeof(Status))
            {
                statusMessageItem = (statusMessage?.Item as Status)?.Item as FilesytemsInfo;
            }
            else
            {
                statusMessageItem = statusMessage?.Item as FilesytemsInfo;
            }

            if (statusMessageItem == null)
            {
                throw new Exception("Could not get the message item as version 1.7 file system status.");
            }

            // Byte counts arrive as strings and go through long.Parse, which throws on text that
            // is not a whole number or is out of the long range. Percentages are scaled by 100, so
            // a percentFull of 0.5 becomes 50. Arguments go system before userspace for totals,
            // available bytes, percentages and warnings.
            return new Universal.FilesystemStatus(long.Parse(statusMessageItem.system.totalBytes),
                long.Parse(statusMessageItem.userspace.totalBytes),
                long.Parse(statusMessageItem.system.availableBytes),
                long.Parse(statusMessageItem.userspace.availableBytes),
                statusMessageItem.system.percentFull * 100,
                statusMessageItem.userspace.percentFull * 100,
                statusMessageItem.system.warning,
                statusMessageItem.userspace.warning);
        }
    }
}
