using Lanrilio.Extentions;
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Lanrilio.Elemental.Cobra.Automation.Targets
{
    /// <summary>
    /// A private key for SFTP log-in: the key text (OpenSSH/PEM) and its pass phrase. Like SMTPInfo,
    /// the pass phrase travels as plain text inside the serialized data and is a SecureString
    /// otherwise.
    /// </summary>
    [Serializable]
    public class PrivateKey : ISerializable
    {
        public PrivateKey(string name, string key, string password) : this(name, key, (password ?? string.Empty).ToSecureString())
        {
        }

        public PrivateKey(string name, string key, SecureString password)
        {
            Name = name;
            Key = key;
            Password = password;
        }

        public PrivateKey(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString(nameof(Name));
            Key = info.GetString(nameof(Key));
            Password = (info.GetString(nameof(Password)) ?? string.Empty).ToSecureString();
        }

        public string Name { get; }

        public string Key { get; }

        public SecureString Password { get; }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(Name), Name);
            info.AddValue(nameof(Key), Key);
            info.AddValue(nameof(Password), Password?.ToInsecureString());
        }
    }
}
