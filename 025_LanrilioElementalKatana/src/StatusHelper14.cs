/*
 * Converts version 1.4 socket status messages into the program's universal status values. A
 * message item is either a Status wrapper whose own Item holds the payload, or the payload itself.
 * Each method unwraps the wrapper first and then casts the payload. GetStatusType names the
 * payload kind by exact runtime type, and each getter throws when the payload is some other type.
 */
using System;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Katana.V14.Socket;

namespace Lanrilio.Elemental.Katana
{
    public class StatusHelper14 : IStatus
    {
        /// <summary>
        /// Retrieves the StatusType that corresponds to received message
        /// </summary>
        public StatusType GetStatusType(IMessage statusMessage)
        {
            // A null message or null item leaves type null, so the Equals call below throws
            // NullReferenceException.
            var type = statusMessage?.Item?.GetType();
            // The match is on the exact type, so only a Status item is unwrapped. For example, a
            // Status holding a WifiStatus becomes WifiStatus and returns Wifi.
            if (type.Equals(typeof(V14.Socket.Status)))
                type = ((V14.Socket.Status)statusMessage?.Item).Item.GetType();
            
            if (type.Equals(typeof(V14.Socket.BatteryStatus)))
                return StatusType.Battery;

            // A bare DateTime payload is reported as a date and time status.
            if (type.Equals(typeof(DateTime)))
                return StatusType.DateTime;

            if (type.Equals(typeof(FilesytemsInfo)))
                return StatusType.Filesystem;

            if (type.Equals(typeof(ShutdownStatus)))
                return StatusType.Shutdown;

            if (type.Equals(typeof(TECStatus)))
                return StatusType.TEC;

            if (type.Equals(typeof(WifiStatus)))
                return StatusType.Wifi;

            // Any payload type not listed above, wrapped or not, falls through to Unsupported.
            return StatusType.Unsupported;
        }

        /// <summary>
        /// Retrieves TEC status data
        /// </summary>
        public TecStatus GetTECStatusData(IMessage statusMessage)
        {
            TECStatus t;

            // A null message takes the else branch and ends in the exception below. A message with
            // a null Item throws NullReferenceException here instead.
            if (statusMessage?.Item.GetType() == typeof(V14.Socket.Status))
            {
                t = (statusMessage?.Item as V14.Socket.Status)?.Item as TECStatus;
            }
            else
            {
                t = statusMessage?.Item as TECStatus;
            }

            // The as-casts yield null for a mismatched payload, so a wrong type surfaces as this
            // plain Exception rather than an InvalidCastException.
            if (t == null)
                throw new Exception("Could not get the message item as version 1.4 TEC status.");

            return new TecStatus(t.isReady, t.isOvertemp, t.setPoint, t.temperature);
        }

        /// <summary>
        /// Retrieves battery status data
        /// </summary>
        public Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
        {
            V14.Socket.BatteryStatus t;

            // Same unwrapping as the TEC getter, but with the 1.4 battery type named in full to
            // avoid clashing with Universal.BatteryStatus.
            if (statusMessage?.Item.GetType() == typeof(V14.Socket.Status))
            {
                t = (statusMessage?.Item as V14.Socket.Status)?.Item as V14.Socket.BatteryStatus;
            }
            else
            {
                t = statusMessage?.Item as V14.Socket.BatteryStatus;
            }

            if (t == null)
                throw new Exception("Could not get the message item as version 1.4 battery status.");

            return new Universal.BatteryStatus(t.batteryLife, t.isCharging, t.batteryPresent, t.acPresent);
        }

        /// <summary>
        /// Retrieves shutdown status data
        /// </summary>
        public bool GetShutdownStatus(IMessage statusMessage)
        {
            ShutdownStatus t;

            if (statusMessage?.Item.GetType() == typeof(V14.Socket.Status))
            {
                t = (statusMessage?.Item as V14.Socket.Status)?.Item as ShutdownStatus;
            }
            else
            {
                t = statusMessage?.Item as ShutdownStatus;
            }

            if (t == null)
                throw new Exception("Could not get the message item as version 1.4 shutdown status.");

            // Only the isShuttingDown flag is passed on to the caller.
            return t.isShuttingDown;
        }

        /// <summary>
        /// Retrieves filesystem status data
        /// </summary>
        public FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
        {
            V14.Socket.FilesytemsInfo t;

            if (statusMessage?.Item.GetType() == typeof(V14.Socket.Status))
            {
                t = (statusMessage?.Item as V14.Socket.Status)?.Item as V14.Socket.FilesytemsInfo;
            }
            else
            {
                t = statusMessage?.Item as V14.Socket.FilesytemsInfo;
            }

            if (t == null)
                throw new Exception("Could not get the message item as version 1.4 file system status.");

            // Byte counts arrive as strings, so long.Parse throws FormatException on non-numeric
            // text. Each percentFull is multiplied by 100, so 0.25 becomes 25.
            return new FilesystemStatus(long.Parse(t.system.totalBytes), long.Parse(t.userspace.totalBytes),
                long.Parse(t.system.availableBytes), long.Parse(t.userspace.availableBytes),
                t.system.percentFull * 100, t.userspace.percentFull * 100, t.system.warning, t.userspace.warning);
        }
    }
}
