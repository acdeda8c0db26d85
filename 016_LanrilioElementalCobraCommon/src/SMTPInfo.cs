/*
 * Carries mail server settings between service and front-end through custom ISerializable code.
 * The password is kept as a SecureString in memory and written as a plain string entry when
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Mail server details the service sends mail with. Sent between service and front-end, so the
	/// password travels as plain text inside the serialized data and is a SecureString otherwise.
	/// </summary>
	[Serializable]
	public class SMTPInfo : ISerializable
	{
		public SMTPInfo(string server, int port, string senderMail, string senderName, bool usesCredentials, string userName, SecureString securePassword, bool isSslAvailable)
		{
			Server          = server;
			Port            = port;
			SenderMail      = senderMail;
			SenderName      = senderName;
			UsesCredentials = usesCredentials;
			UserName        = userName;
			SecurePassword  = securePassword;
			IsSslAvailable  = isSslAvailable;
		}

		/// <summary>
		/// Reads the entries by name, so their order does not matter. Unknown names are skipped,
		/// and a missing entry leaves its property at the default value.
		/// </summary>
		public SMTPInfo(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case nameof(Server):
						Server = (string)entry.Value;
						break;
					case nameof(Port):
						Port = (int)entry.Value;
						break;
					case nameof(SenderMail):
						SenderMail = (string)entry.Value;
						break;
					case nameof(SenderName):
						SenderName = (string)entry.Value;
						break;
					case nameof(UsesCredentials):
						UsesCredentials = (bool)entry.Value;
						break;
					case nameof(UserName):
						UserName = (string)entry.Value;
						break;
					// A literal is used because no property is named Password; it must match the
					// key that GetObjectData writes.
					case "Password":
						// A null entry becomes an empty SecureString, so a password that was null
						// on the sending side arrives as empty, not null.
						SecurePassword = ((string)entry.Value ?? string.Empty).ToSecureString();
						break;
					case nameof(IsSslAvailable):
						IsSslAvailable = (bool)entry.Value;
						break;
				}
			}
		}

		public string Server { get; set; }

		public int Port { get; set; }

		public string SenderMail { get; set; }

		public string SenderName { get; set; }

		public bool UsesCredentials { get; set; }

		public string UserName { get; set; }

		public SecureString SecurePassword { get; set; }

		public bool IsSslAvailable { get; set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(nameof(Server), Server);
			info.AddValue(nameof(Port), Port);
			info.AddValue(nameof(SenderMail), SenderMail);
			info.AddValue(nameof(SenderName), SenderName);
			info.AddValue(nameof(UsesCredentials), UsesCredentials);
			info.AddValue(nameof(UserName), UserName);
			// A null SecurePassword is written as null, which the serialization constructor turns
			// into an empty SecureString.
			info.AddValue("Password", SecurePassword?.ToInsecureString());
			info.AddValue(nameof(IsSslAvailable), IsSslAvailable);
		}
	}
}
