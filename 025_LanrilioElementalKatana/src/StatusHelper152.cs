/*
 * Turns version 1.5.2 status messages into the program's common status types. A status payload may
 * arrive either bare as the message Item or inside a V152 Status whose own Item holds it, and
 * every method looks one level into that wrapper before checking the type. GetStatusType
 * classifies the payload so a caller can choose the matching getter. That getter then casts the
 * payload, throws if it is not the expected kind, and copies its fields into a Universal object.
 */
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Katana.V15.Socket;
using Lanrilio.Elemental.Katana.V152.Socket;
using System;

namespace Lanrilio.Elemental.Katana
{
    public class StatusHelper152 : IStatus
    {
        public StatusType GetStatusType(IMessage statusMessage)
        {
            var type = statusMessage?.Item?.GetType();

            // Unwraps a Status container so the payload inside it, not the wrapper, decides the
            // kind.
            if (type.Equals(typeof(V152.Socket.Status)))
            {
                type = ((V152.Socket.Status)(statusMessage?.Item)).Item.GetType();
            }

            if (type.Equals(typeof(V152.Socket.BatteryStatus)))
            {
                return StatusType.Battery;
            }
            else if (type.Equals(typeof(DateTime)))
            {
                // A bare DateTime payload is reported as a date and time status.
                return StatusType.DateTime;
            }
            else if (type.Equals(typeof(V152.Socket.FilesytemsInfo)))
            {
                return StatusType.Filesystem;
            }
            else if (type.Equals(typeof(V152.Socket.ShutdownStatus)))
            {
                return StatusType.Shutdown;
            }
            else if (type.Equals(typeof(V152.Socket.TECStatus)))
            {
                return StatusType.TEC;
            }
            else if (type.Equals(typeof(V152.Socket.WifiStatus)))
            {
                return StatusType.Wifi;
            }

            // Any payload type not listed above, including an unknown one, yields Unsupported
            // rather than an exception.
            return StatusType.Unsupported;
        }

        public Universal.TecStatus GetTECStatusData(IMessage statusMessage)
        {
            // The wrapper test compares exact types, so only a real Status is unwrapped. A payload
            // of the wrong kind becomes null through "as" and is caught by the check below.
            V152.Socket.TECStatus tec = (statusMessage?.Item.GetType() == typeof(V152.Socket.Status))
                ?(statusMessage?.Item as V152.Socket.Status)?.Item as V152.Socket.TECStatus
                : (statusMessage?.Item) as V152.Socket.TECStatus;

            if (tec == null)
            {
                throw new Exception("Could not get the message item as version 1.5.2 TEC status.");
            }

            // Fields are passed by position: ready flag, overtemp flag, set point, then
            // temperature.
            return new Universal.TecStatus(tec.isReady, tec.isOvertemp, tec.setPoint, tec.temperature);
        }

        public Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
        {
            V152.Socket.BatteryStatus battery = (statusMessage?.Item.GetType() == typeof(V152.Socket.Status))
                ? (statusMessage?.Item as V152.Socket.Status)?.Item as V152.Socket.BatteryStatus
                : (statusMessage?.Item) as V152.Socket.BatteryStatus;

            if (battery == null)
            {
                throw new Exception("Could not get the message item as version 1.5.2 battery status.");
            }

            return new Universal.BatteryStatus(battery.batteryLife, battery.isCharging, battery.batteryPresent, battery.acPresent);
        }

        public bool GetShutdownStatus(IMessage statusMessage)
        {
            V152.Socket.ShutdownStatus shutdown = (statusMessage?.Item.GetType() == typeof(V152.Socket.Status))
                ? (statusMessage?.Item as V152.Socket.Status)?.Item as V152.Socket.ShutdownStatus
                : (statusMessage?.Item) as V152.Socket.ShutdownStatus;

            if (shutdown == null)
            {
                throw new Exception("Could not get the message item as version 1.5.2 shutdown status.");
            }

            // Only the shutting-down flag is returned; nothing else from the payload is used.
            return shutdown.isShuttingDown;
        }

        public Universal.FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
        {
            V152.Socket.FilesytemsInfo fsInfo = (statusMessage?.Item.GetType() == typeof(V152.Socket.Status))
                ? (statusMessage?.Item as V152.Socket.Status)?.Item as V152.Socket.FilesytemsInfo
                : (statusMessage?.Item) as V152.Socket.FilesytemsInfo;

            if (fsInfo == null)
            {
                throw new Exception("Could not get the message item as version 1.5.2 file system status.");
            }

            // Byte counts arrive as strings and go through long.Parse, which throws on non-numeric
            // text. Arguments run system total, user total, system available, user available, then
            // both percentages and both warnings. Each percentFull is multiplied by 100, so a
            // reported 0.25 becomes 25.
            var filesystemStatus = new Universal.FilesystemStatus(
                long.Parse(fsInfo.system.totalBytes),
                long.Parse(fsInfo.userspace.totalBytes),
                long.Parse(fsInfo.system.availableBytes),
                long.Parse(fsInfo.userspace.availableBytes),
                fsInfo.system.percentFull * 100f,
                fsInfo.userspace.percentFull * 100f,
                fsInfo.system.warning,
                fsInfo.userspace.warning);

            return filesystemStatus;
        }
    }
}
