/*
 * Defines an XRF-only export setting that holds four display names, Light, Medium, Heavy and
 * Default, on top of the base name, id and device group. The deserialization constructor lets the
 * base read its own entries first, then scans the same SerializationInfo for the four names.
 * GetObjectData writes the names after the base entries, and Copy builds a fresh instance from the
 * property name plus the names.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class DrillDownDataSetting : ExportDataSetting
    {
        public DrillDownDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.DRILL_DOWN, DeviceGroup.XRF)
        {
        }

        /// <summary>
        /// Names absent from the stream stay null; a stored null value stays null as well.
        /// </summary>
        public DrillDownDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "NameDefault":
                        NameDefault = entry.Value?.ToString()!;
                        break;
                    case "NameHeavy":
                        NameHeavy = entry.Value?.ToString()!;
                        break;
                    case "NameLight":
                        NameLight = entry.Value?.ToString()!;
                        break;
                    case "NameMedium":
                        NameMedium = entry.Value?.ToString()!;
                        break;
                }
            }
        }

        public String NameLight { get; set; } = null!;
        public String NameMedium { get; set; } = null!;
        public String NameHeavy { get; set; } = null!;
        public String NameDefault { get; set; } = null!;

        public override ExportDataSetting Copy ()
        {
            // Copy turns a null name into an empty string, so copying a setting whose NameHeavy is
            // null gives a copy whose NameHeavy is "" rather than null.
            return new DrillDownDataSetting(ExportPropertyName)
            {
                NameDefault = String.Copy(NameDefault ?? String.Empty),
                NameHeavy = String.Copy(NameHeavy ?? String.Empty),
                NameLight = String.Copy(NameLight ?? String.Empty),
                NameMedium = String.Copy(NameMedium ?? String.Empty)
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // All four names are written even when null, so a null name reads back as null rather
            // than being dropped.
            info.AddValue("NameDefault", NameDefault);
            info.AddValue("NameHeavy", NameHeavy);
            info.AddValue("NameLight", NameLight);
            info.AddValue("NameMedium", NameMedium);
        }
    }
}
