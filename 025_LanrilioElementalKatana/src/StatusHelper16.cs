/*
 * Maps status messages from 1.6 software onto the Universal status types. GetStatusType picks a
 * category from the runtime type of the message payload, and the getters unwrap that payload into
 * a Universal value. A payload may sit directly in the message item or inside a V16 Status
 * wrapper; every method looks through exactly one such wrapper. Battery payloads use the V15
 * BatteryStatus type.
 */
using System;
using Lanrilio.Elemental.Katana.Universal;


namespace Lanrilio.Elemental.Katana
{

	///<summary>
	///	Converts status messages used by 16.x software into instances of Universal types
	///</summary>
	public class StatusHelper16 : IStatus
	{

		///<summary> 
		///	Determines the type of status that the given message represents.
		///</summary>
		public StatusType GetStatusType(IMessage statusMessage)
		{
			// If the message or its item is null, messageType is null and the Equals call on the
			// next line throws.
			var messageType = statusMessage?.Item?.GetType();
			if (messageType.Equals(typeof(Lanrilio.Elemental.Katana.V16.Socket.Status) ))
			{
				// Unwraps one level only, so the checks below test the wrapped payload's type; a
				// wrapper with a null Item throws here.
				messageType = ((Lanrilio.Elemental.Katana.V16.Socket.Status)statusMessage?.Item).Item.GetType();
			}
			if ( messageType.Equals(typeof(Lanrilio.Elemental.Katana.V15.Socket.BatteryStatus)) )
			{
				return StatusType.Battery;
			}
			else if (messageType.Equals(typeof(System.DateTime)))
			{
				return StatusType.DateTime;
			}
			else if (messageType.Equals(typeof(Lanrilio.Elemental.Katana.V16.Socket.FilesytemsInfo)))
			{
				return StatusType.Filesystem;
			}
			else if (messageType.Equals(typeof(Lanrilio.Elemental.Katana.V16.Socket.ShutdownStatus)))
			{
				return StatusType.Shutdown;
			}
			else if (messageType.Equals(typeof(Lanrilio.Elemental.Katana.V16.Socket.TECStatus)))
			{
				return StatusType.TEC;
			}
			else if (messageType.Equals(typeof(Lanrilio.Elemental.Katana.V16.Socket.WifiStatus)))
			{
				return StatusType.Wifi;
			}
			else
			{
				// Any other payload type, including a Status nested inside a Status, falls through
				// to Unsupported.
				return StatusType.Unsupported;
			}
		}

		public Lanrilio.Elemental.Katana.Universal.TecStatus GetTECStatusData(IMessage statusMessage)
		{
			Lanrilio.Elemental.Katana.V16.Socket.TECStatus message;
			// The null-conditional only guards the message itself: a null message skips to the
			// else branch and ends at the exception below, while a null Item throws here.
			if (statusMessage?.Item.GetType() == typeof(Lanrilio.Elemental.Katana.V16.Socket.Status))
			{
				message = (statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.Status)?.Item as Lanrilio.Elemental.Katana.V16.Socket.TECStatus;
			}
			else
			{
				message = statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.TECStatus;
			}
			// The as-casts give null for a payload of the wrong type, so a mismatched message ends
			// here rather than returning a default.
			if (message == null)
				throw new Exception("Could not get the message item as version 1.6 TEC status.");
			return new Lanrilio.Elemental.Katana.Universal.TecStatus(message.isReady, message.isOvertemp, message.setPoint, message.temperature);
		}

		public Lanrilio.Elemental.Katana.Universal.BatteryStatus GetBatteryStatus(IMessage statusMessage)
		{
			Lanrilio.Elemental.Katana.V15.Socket.BatteryStatus message;
			if (statusMessage?.Item.GetType() == typeof(Lanrilio.Elemental.Katana.V16.Socket.Status))
			{
				message = (statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.Status)?.Item as Lanrilio.Elemental.Katana.V15.Socket.BatteryStatus;
			}
			else
			{
				message = statusMessage?.Item as Lanrilio.Elemental.Katana.V15.Socket.BatteryStatus;
			}
			if (message == null)
				throw new Exception("Could not get the message item as version 1.6 battery status.");
			return new Lanrilio.Elemental.Katana.Universal.BatteryStatus(message.batteryLife, message.isCharging, message.batteryPresent, message.acPresent);
		}

		public bool GetShutdownStatus(IMessage statusMessage)
		{
			Lanrilio.Elemental.Katana.V16.Socket.ShutdownStatus message;
			if (statusMessage?.Item.GetType() == typeof(Lanrilio.Elemental.Katana.V16.Socket.Status))
			{
				message = (statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.Status)?.Item as Lanrilio.Elemental.Katana.V16.Socket.ShutdownStatus;
			}
			else
			{
				message = statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.ShutdownStatus;
			}
			if (message == null)
				throw new Exception("Could not get the message item as version 1.6 shutdown status.");
			// Only the shutdown flag is returned; nothing else is read from the payload.
			return message.isShuttingDown;
		}

		public Lanrilio.Elemental.Katana.Universal.FilesystemStatus GetFilesystemStatus(IMessage statusMessage)
		{
			Lanrilio.Elemental.Katana.V16.Socket.FilesytemsInfo message;
			if (statusMessage?.Item.GetType() == typeof(Lanrilio.Elemental.Katana.V16.Socket.Status))
			{
				message = (statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.Status)?.Item as Lanrilio.Elemental.Katana.V16.Socket.FilesytemsInfo;
			}
			else
			{
				message = statusMessage?.Item as Lanrilio.Elemental.Katana.V16.Socket.FilesytemsInfo;
			}
			if (message == null)
				throw new Exception("Could not get the message item as version 1.6 file system status.");
			// Byte counts arrive as strings and are parsed as long, which throws on non-numeric
			// text or values beyond the long range. Percent values are scaled by 100, so 0.25
			// becomes 25.
			return new Lanrilio.Elemental.Katana.Universal.FilesystemStatus(long.Parse(message.system.totalBytes), long.Parse(message.userspace.totalBytes), long.Parse(message.system.availableBytes), long.Parse(message.userspace.availableBytes), message.system.percentFull * 100f, message.userspace.percentFull * 100f, message.system.warning, message.userspace.warning);
		}

	}

}
