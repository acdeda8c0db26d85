/*
 * Defines an export setting for the reading timestamp, valid for all device groups. It adds a
 * Format string to the base entries and carries it through serialization and Copy.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class ReadingTimeStampDataSetting : ExportDataSetting
    {
        public ReadingTimeStampDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.READING_TIMESTAMP, DeviceGroup.ALL)
        {
        }

        public ReadingTimeStampDataSetting (SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Format":
                        // The direct cast means a stored null gives null, and an absent entry
                        // leaves Format at its null default.
                        Format = (String)entry.Value;
                        break;
                }
            }
        }

        public String Format { get; set; } = null!;


        public override ExportDataSetting Copy ()
        {
            return new ReadingTimeStampDataSetting(ExportPropertyName)
            {
                Format = Format
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Format is written even when null, so a null format round-trips.
            info.AddValue("Format", Format);
        }
    }
}
