/*
 * Defines the id enumeration and the base export setting that the typed settings in this namespace
 * derive from. A setting pairs an output property name with an id and a device group. Subclasses
 * add their own fields, chain to these constructors and to GetObjectData, and override Copy.
 * GetExportDataSetting builds plain base settings for the ids that need no extra fields.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    /// <summary>
    /// Id values are written into serialized settings by GetObjectData, so existing numbers must
    /// stay stable for stored settings to read back with the same id.
    /// </summary>
    [Serializable]
    public enum ExportDataSettingIds
    {
        NONE = 0,

        DURATION = 1,
        RESULTS = 2,
        READING_TIMESTAMP = 3,
        MODE = 4,
        READING_NUMBER = 5,
        SERIAL_NUMBER = 6,
        UNIT = 7,
        USER_DATA = 8,
        USER_LOGIN = 9,
        DRILL_DOWN = 10,
        MATERIAL = 11,
        SIGMA_VALUE = 12,
        SEQUENCE = 13,
        FILTERS_USED = 14,
        PASS_FAIL = 15,
        TEST_RESULT = 16,
        SPOT_SIZE = 17,
        THICKNESS_CORRECTION = 18,
        AUDIT = 19,
        DEVICE_NAME = 20,
        MATRIX_ELEMENT = 21,
        CONDITION_NAMES = 22,
        CONDITION_TIMES = 23
    }

    [Serializable]
    public class ExportDataSetting : ISerializable
    {
        public ExportDataSetting (String exportPropertyName, ExportDataSettingIds id,
            DeviceGroup deviceGroup = DeviceGroup.ALL)
        {
            ExportPropertyName = exportPropertyName;
            Id = id;
            DeviceGroup = deviceGroup;
        }

        public ExportDataSetting (SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name and unknown names are skipped, so subclass entries in
            // the same stream pass through unchanged. An absent entry leaves its property at the
            // default; for example, ExportPropertyName stays null.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ExportPropertyName":
                        ExportPropertyName = (String)entry.Value;
                        break;
                    case "Id":
                        Id = (ExportDataSettingIds)entry.Value;
                        break;
                    case "DeviceGroup":
                        DeviceGroup = (DeviceGroup)entry.Value;
                        break;
                }
            }
        }

        public ExportDataSettingIds Id { get; protected set; }
        public DeviceGroup DeviceGroup { get; protected set; }
        /// <summary>
        /// True only for ALL; a setting built without a device group argument gets ALL from the
        /// constructor default.
        /// </summary>
        public Boolean AcceptsAnyDeviceType => DeviceGroup == DeviceGroup.ALL;

        public String ExportPropertyName { get; set; } = null!;

        public virtual ExportDataSetting Copy ()
        {
            return new ExportDataSetting(ExportPropertyName, Id, DeviceGroup);
        }

        public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            // ExportPropertyName is left out when null, and the deserialization constructor then
            // leaves it null, so a null name round-trips.
            if (ExportPropertyName != null) info.AddValue("ExportPropertyName", ExportPropertyName);
            info.AddValue("Id", Id);
            info.AddValue("DeviceGroup", DeviceGroup);
        }

        /// <summary>
        /// Returns an Export Data Setting based on the given ID
        /// </summary>
        public static ExportDataSetting? GetExportDataSetting (ExportDataSettingIds id, string exportPropertyName)
        {
            // Example: SPOT_SIZE with "Spot" yields a base setting in the OES group. RESULTS,
            // DRILL_DOWN and every other id not listed, including NONE, return null.
            switch (id)
            {
                case ExportDataSettingIds.MODE:
                case ExportDataSettingIds.READING_NUMBER:
                case ExportDataSettingIds.SERIAL_NUMBER:
                case ExportDataSettingIds.UNIT:
                case ExportDataSettingIds.USER_LOGIN:
                case ExportDataSettingIds.DEVICE_NAME:
                    return new ExportDataSetting(exportPropertyName, id);
                case ExportDataSettingIds.SEQUENCE:
                    return new ExportDataSetting(exportPropertyName, id, DeviceGroup.XES);
                case ExportDataSettingIds.DURATION:
                case ExportDataSettingIds.SIGMA_VALUE:
                case ExportDataSettingIds.SPOT_SIZE:
                case ExportDataSettingIds.THICKNESS_CORRECTION:
                case ExportDataSettingIds.AUDIT:
                    return
                        new ExportDataSetting(exportPropertyName, id, DeviceGroup.OES);
                default: return null;
            }
        }
    }
}
