/*
 * Defines an OES-only export setting for filters, along with the flag enumeration it uses. The
 * setting holds four display names, a UseNumeric switch and a FilterExportSettings flag set.
 * Deserialization lets the base read its entries, then picks these six by name from the same info.
 * GetObjectData writes all six after the base ones, and Copy rebuilds an instance from the
 * property name.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class FiltersUsedDataSetting : ExportDataSetting
    {
        public FiltersUsedDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.FILTERS_USED, DeviceGroup.OES)
        {
        }

        public FiltersUsedDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "NameHigh":
                        NameHigh = entry.Value?.ToString()!;
                        break;
                    case "NameLight":
                        NameLight = entry.Value?.ToString()!;
                        break;
                    case "NameMain":
                        NameMain = entry.Value?.ToString()!;
                        break;
                    case "NameLow":
                        NameLow = entry.Value?.ToString()!;
                        break;
                    case "UseNumeric":
                        // The cast unboxes directly, so the entry must hold a bool; an absent
                        // entry leaves UseNumeric false.
                        UseNumeric = (bool)entry.Value;
                        break;
                    case "Filters":
                        Filters = (FilterExportSettings)entry.Value;
                        break;
                }
            }
        }

        public Boolean UseNumeric { get; set; } = false;
        public String NameLight { get; set; } = null!;
        public String NameMain { get; set; } = null!;
        public String NameLow { get; set; } = null!;
        public String NameHigh { get; set; } = null!;
        public FilterExportSettings Filters { get; set; }

        public override ExportDataSetting Copy ()
        {
            // Null names become empty strings in the copy. Filters is an enum value, so copying it
            // shares nothing with the source.
            return new FiltersUsedDataSetting(ExportPropertyName)
            {
                NameLight = String.Copy(NameLight ?? String.Empty),
                NameMain = String.Copy(NameMain ?? String.Empty),
                NameHigh = String.Copy(NameHigh ?? String.Empty),
                NameLow = String.Copy(NameLow ?? String.Empty),
                UseNumeric = UseNumeric,
                Filters = Filters
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("NameLight", NameLight);
            info.AddValue("NameMain", NameMain);
            info.AddValue("NameHigh", NameHigh);
            info.AddValue("NameLow", NameLow);
            info.AddValue("UseNumeric", UseNumeric);
            info.AddValue("Filters", Filters);
        }
    }

    /// <summary>
    /// Each member is a single bit, so values combine with bitwise OR. NONE occupies bit 0 rather
    /// than being zero, so a value of 0 matches no named member.
    /// </summary>
    [Serializable, Flags]
    public enum FilterExportSettings: short
    {
        NONE = 1 << 0,
        USED = 1 << 1,

        MAIN = 1 << 2,
        LOW = 1 << 3,
        HIGH = 1 << 4,
        LIGHT = 1 << 5,

        /// <summary>
        /// ALL is 4 + 8 + 16 + 32 = 60, so it includes neither NONE nor USED.
        /// </summary>
        ALL = MAIN | LOW | HIGH | LIGHT
    }
}
