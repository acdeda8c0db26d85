/*
 * Defines an OES-only export setting with pass and fail display names and a UseNumeric switch.
 * These are read from and written to serialized data after the base entries and carried over by
 * Copy.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class PassFailDataSetting : ExportDataSetting
    {
        public PassFailDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.PASS_FAIL, DeviceGroup.OES)
        {
        }

        /// <summary>
        /// Names absent from the stream, or stored as null, stay null.
        /// </summary>
        public PassFailDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "UseNumeric":
                        // UseNumeric unboxes directly and keeps its false default when the entry
                        // is absent.
                        UseNumeric = (bool)entry.Value;
                        break;
                    case "NamePass":
                        NamePass = entry.Value?.ToString()!;
                        break;
                    case "NameFail":
                        NameFail = entry.Value?.ToString()!;
                        break;
                }
            }
        }

        public Boolean UseNumeric { get; set; } = false;
        public String NamePass { get; set; } = null!;
        public String NameFail { get; set; } = null!;

        public override ExportDataSetting Copy ()
        {
            // Strings are immutable, so sharing the name references with the source is enough for
            // an independent copy.
            return new PassFailDataSetting(ExportPropertyName)
            {
                UseNumeric = UseNumeric,
                NameFail = NameFail,
                NamePass = NamePass
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("UseNumeric", UseNumeric);
            // Both names are written even when null, which the constructor reads back as null.
            info.AddValue("NamePass", NamePass);
            info.AddValue("NameFail", NameFail);
        }
    }
}
