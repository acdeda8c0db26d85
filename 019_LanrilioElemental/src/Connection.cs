/*
 * Describes how to reach a device: its device group, interface mode, interface string, an optional
 * wireless flag and an optional id. Equality and hashing use four of these values, so connections
 * can be compared or used as keys. Custom ISerializable support writes the members by name and
 * leaves out null optional values; the reading constructor then leaves those members null.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental
{
    [Serializable]
    [KnownType(typeof(DeviceGroup))]
    [KnownType(typeof(InterfaceMode))]
    [KnownType(typeof(string))]
    [KnownType(typeof(bool))]
    public class Connection : IEquatable<Connection>, ISerializable
    {
        /// <summary>
        /// Stores the arguments as given, with no validation, so targetInterface, isWireless and id
        /// may all be null.
        /// </summary>
        public Connection(DeviceGroup deviceGroup, InterfaceMode mode, string targetInterface, bool? isWireless, string id) {
            this.DeviceGroup = deviceGroup; ;
            this.Mode = mode;
            this.IsWireless = isWireless;
            this.Interface = targetInterface;
            this.Id = id;
        }

        /// <summary>
        /// Same as the full constructor, with Id left null.
        /// </summary>
        public Connection(DeviceGroup deviceGroup, InterfaceMode mode, string targetInterface, bool? isWireless)
            : this(deviceGroup, mode, targetInterface, isWireless, null) {
        }

        public enum InterfaceMode
        {
            UNKNOWN,
            SERIAL_RS232,
            SERIAL_USB,
            NETWORK_IP,
            NETWORK_HOSTNAME,
        }

        public DeviceGroup DeviceGroup { get; private set; }
        public InterfaceMode Mode { get; private set; }
        /// <summary>
        /// Null means the wireless state is unknown; the protected setter lets derived classes
        /// change it.
        /// </summary>
        public bool? IsWireless { get; protected set; } = null;
        public string Interface { get; private set; } = null;
        public string Id { get; private set; } = null;

        // serializer constructor
        public Connection(SerializationInfo info, StreamingContext context)
        {
            // GetObjectData skips null optional values, so resetting them here keeps any absent
            // entry null.
            IsWireless = null;
            Interface = null;
            Id = null;
            // Walking the entries avoids lookup failures for names that were never written;
            // unknown names are ignored.
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case nameof(DeviceGroup):
                        this.DeviceGroup = (DeviceGroup)entry.Value;
                        break;

                    case nameof(Mode):
                        this.Mode = (InterfaceMode)entry.Value;
                        break;

                    case nameof(IsWireless):
                        this.IsWireless = (bool?)entry.Value;
                        break;

                    case nameof(Interface):
                        this.Interface = (string)entry.Value;
                        break;

                    case nameof(Id):
                        this.Id = (string)entry.Value;
                        break;

                }
                ;
            };

        }

        /// <summary>
        /// IsWireless is left out, so connections that differ only in that flag are equal; the hash
        /// tuple below uses the same four members.
        /// </summary>
        public bool Equals(Connection other) => DeviceGroup == other.DeviceGroup
            && Mode == other.Mode
            && Interface == other.Interface
            && Id == other.Id;

        public override bool Equals(object obj)
        {
            if (obj is Connection c) return Equals(c);
            else return false;
        }
        public override int GetHashCode() => (DeviceGroup, Mode, Interface, Id).GetHashCode();
        public override string ToString() => $"{DeviceGroup} {Mode} {Interface} {Id}";

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(DeviceGroup), DeviceGroup);
            info.AddValue(nameof(Mode), Mode);
            // Only non-null optional values are written, matching the reset in the reading
            // constructor.
            if (IsWireless.HasValue)
            {
                info.AddValue(nameof(IsWireless), IsWireless.Value);
            }
            if (Interface != null)
            {
                info.AddValue(nameof(Interface), Interface);
            }
            if (Id != null)
            {
                info.AddValue(nameof(Id), Id);
            }
        }
    }
}
