/*
 * Reads status messages from the V17 socket protocol and turns them into protocol-independent
 * status values. GetStatusType classifies a message by the runtime type of its item, so a caller
 * can pick the matching getter. Each getter accepts either a Status wrapper or the bare status
 * item, unwraps it, and throws when the item is not the kind expected.
 */
using System;
using Universal = Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Katana
{
    public class StatusHelper17 : IStatus
    {
        public StatusType GetStatusType(IMessage statusMessage)
        {
            var type = statusMessage?.Item?.GetType();
            //if status then get the status type class which is the real message
            if (type.Equals(typeof(V17.Socket.Status)))
                type = ((V17.Socket.Status) statusMessage?.Item).Item?.GetType();

            // A bare DateTime item counts as a DateTime status, and any type not listed here is
            // reported as Unsupported.
            if (type.Equals(typeof(V17.Socket.BatteryStatus))) return StatusType.Battery;
            if (type.Equals(typeof(DateTime))) return StatusType.DateTime;
            if (type.Equals(typeof(V17.Socket.FilesytemsInfo))) return StatusType.Filesystem;
            if (type.Equals(typeof(V17.Socket.ShutdownStatus))) return StatusType.Shutdown;
            if (type.Equals(typeof(V17.Socket.TECStatus))) return StatusType.TEC;
            if (type.Equals(typeof(V17.Socket.WifiStatus))) return StatusType.Wifi;

            return StatusType.Unsupported; 
        }

        public Universal.TecStatus GetTECStatusData(IMessage statusMessage)
        {
            // A wrapper that holds some other status kind, like any non-matching item, leaves
            // statusItem null, so the check below throws.
            var statusItem = statusMessage?.Item.GetType() == typeof(V17.Socket.Status)
                ? (statusMessage?.Item as V17.Socket.Status)?.Item as V17.Socket.TECStatus
                : statusMessage?.Item as V17.Socket.TECStatus;

            if (statusItem == null)
                throw new Exception("Could not get the message item as version 1.6 TEC status.");

            // The four TEC fields are copied across in order: ready flag, over-temperature flag,
            // set point, then temperature.
            return new Universal.TecStatus(
                statusItem.isReady,
                statusItem.isOvertemp,
                statusItem.setPoint,
                statusItem.temperature);
        }

        public Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
        {
            var statusItem = statusMessage?.Item.GetType() == typeof(V17.Socket.Status)
                ? (statusMessage?.Item as V17.Socket.Status)?.Item as V17.Socket.BatteryStatus
                : statusMessage?.Item as V17.Socket.BatteryStatus;

            if (statusItem == null)
                throw new Exception("Could not get the message item as version 1.7 battery status.");

            return new Universal.BatteryStatus(
                statusItem.batteryLife,
                statusItem.isCharging,
                statusItem.batteryPresent,
                statusItem.acPresent);
        }

        public bool GetShutdownStatus(IMessage statusMessage)
        {
            var statusItem = statusMessage?.Item.GetType() == typeof(V17.Socket.Status)
                ? (statusMessage?.Item as V17.Socket.Status)?.Item as V17.Socket.ShutdownStatus
                : statusMessage?.Item as V17.Socket.ShutdownStatus;

            if (statusItem == null)
                throw new Exception("Could not get the message item as version 1.7 shutdown status.");

            // Only the isShuttingDown flag is returned.
            return statusItem.isShuttingDown;
        }

        public Universal.FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
        {
            var statusItem = statusMessage?.Item.GetType() == typeof(V17.Socket.Status)
                ? (statusMessage?.Item as V17.Socket.Status)?.Item as V17.Socket.FilesytemsInfo
                : statusMessage?.Item as V17.Socket.FilesytemsInfo;

            if (statusItem == null)
                throw new Exception("Could not get the message item as version 1.7 file system status.");

            // The byte counts arrive as text and go through long.Parse, which throws on
            // non-numeric text. The arguments run system then userspace for totals, then available
            // bytes, then percentages, then warnings. Each percentFull is multiplied by 100, so
            // 0.25 becomes 25.
            return new Universal.FilesystemStatus(
                long.Parse(statusItem.system.totalBytes),
                long.Parse(statusItem.userspace.totalBytes),
                long.Parse(statusItem.system.availableBytes),
                long.Parse(statusItem.userspace.availableBytes),
                statusItem.system.percentFull * 100, 
                statusItem.userspace.percentFull * 100,
                statusItem.system.warning,
                statusItem.userspace.warning);
        }
    }
}
