/*
 * Turns version 1.5 status messages into the universal status types. GetStatusType says which kind
 * of status a message carries, so the caller knows which getter to call next. Each getter accepts
 * either a Status wrapper or the bare status item and unwraps one level when needed. If the item
 * is not the expected 1.5 type, the getter throws rather than returning a default.
 */
using System;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Katana.V15.Socket;
using NLog;

namespace Lanrilio.Elemental.Katana
{
    public class StatusHelper15 : IStatus
    {
        public StatusType GetStatusType(IMessage statusMessage)
        {
            // When the message item is a Status wrapper, its inner item decides the kind.
            // Otherwise the item's own type is used.
            Type itemType = statusMessage?.Item?.GetType();

            if (itemType.Equals(typeof(Status)))
                itemType = ((Status)statusMessage?.Item)?.Item.GetType();
            
            // Each known payload type maps to one StatusType. A bare DateTime item counts as a
            // date-time status, and any other type gives Unsupported.
            if (itemType.Equals(typeof(V15.Socket.BatteryStatus)))
                return StatusType.Battery;
            else if (itemType.Equals(typeof(DateTime)))
                return StatusType.DateTime;
            else if (itemType.Equals(typeof(FilesytemsInfo)))
                return StatusType.Filesystem;
            else if (itemType.Equals(typeof(ShutdownStatus)))
                return StatusType.Shutdown;
            else if (itemType.Equals(typeof(TECStatus)))
                return StatusType.TEC;
            else if (itemType.Equals(typeof(WifiStatus)))
                return StatusType.Wifi;
            else
                return StatusType.Unsupported;
        }

        public TecStatus GetTECStatusData(IMessage statusMessage)
        {
            TECStatus itemData;
    
            // Unwraps the Status wrapper if one is present. Both branches end with an "as" cast,
            // so a payload of the wrong type becomes null and the check below throws.
            if (statusMessage?.Item.GetType() == typeof(Status))
                itemData = (statusMessage?.Item as Status)?.Item as TECStatus;
            else
                itemData = statusMessage?.Item as TECStatus;

            if (itemData == null)
                throw new Exception("Could not get the message item as version 1.5 TEC status.");

            return new TecStatus(itemData.isReady, itemData.isOvertemp, itemData.setPoint, itemData.temperature);
        }

        public Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
        {
            V15.Socket.BatteryStatus itemData;
           
            if (statusMessage?.Item.GetType() == typeof(Status))
                itemData = (statusMessage?.Item as Status)?.Item as V15.Socket.BatteryStatus;
            else
                itemData = statusMessage?.Item as V15.Socket.BatteryStatus;

            if (itemData == null)
                throw new Exception("Could not get the message item as version 1.5 battery status.");

            return new Universal.BatteryStatus(itemData.batteryLife, itemData.isCharging, itemData.batteryPresent, itemData.acPresent);
        }

        public bool GetShutdownStatus(IMessage statusMessage)
        {
            ShutdownStatus itemData;
    
            if (statusMessage?.Item.GetType() == typeof(Status))
                itemData = (statusMessage?.Item as Status)?.Item as ShutdownStatus;
            else
                itemData = statusMessage?.Item as ShutdownStatus;

            if (itemData == null)
                throw new Exception("Could not get the message item as version 1.5 shutdown status.");

            return itemData.isShuttingDown;
        }

        public FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
        {
            FilesytemsInfo itemData;
           
            if (statusMessage?.Item.GetType() == typeof(Status))
                itemData = (statusMessage?.Item as Status)?.Item as FilesytemsInfo;
            else
                itemData = statusMessage?.Item as FilesytemsInfo;

            if (itemData == null)
                throw new Exception("Could not get the message item as version 1.5 file system status.");

            // The byte counts arrive as strings and are parsed to long. percentFull is multiplied
            // by 100, so 0.25 becomes 25. The system values come before the userspace values in
            // each pair.
            return new FilesystemStatus(
                long.Parse(itemData.system.totalBytes), 
                long.Parse(itemData.userspace.totalBytes), 
                long.Parse(itemData.system.availableBytes), 
                long.Parse(itemData.userspace.availableBytes), 
                itemData.system.percentFull * 100F, 
                itemData.userspace.percentFull * 100F,
                itemData.system.warning,
                itemData.userspace.warning);
        }
    }
}
