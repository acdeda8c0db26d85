/*
 * Defines an export setting, valid for all device groups, that lists user-data field names to
 * export. It also holds a UseAllInReading switch and output property names for the field name and
 * value. Its entries are read by name after the base ones, written after base.GetObjectData, and
 * carried into a new instance by Copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class UserDataDataSetting : ExportDataSetting
    {
        public List<String> UserData { get; set; } = new List<string>();

        public Boolean UseAllInReading { get; set; } = true;

        public UserDataDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.USER_DATA,
            DeviceGroup.ALL)
        {
        }

        public UserDataDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "UserData":
                        // A direct cast, so a stored null leaves UserData null; Copy checks for
                        // that case.
                        UserData = (List<String>)entry.Value;
                        break;
                    case "UseAllInReading":
                        UseAllInReading = (bool)entry.Value;
                        break;
                    case "NameExportPropertyName":
                        NameExportPropertyName = (String)entry.Value;
                        break;
                    case "ValueExportPropertyName":
                        ValueExportPropertyName = (String)entry.Value;
                        break;
                }
            }
        }

        public String NameExportPropertyName { get; set; } = null!;
        public String ValueExportPropertyName { get; set; } = null!;

        public override ExportDataSetting Copy ()
        {
            UserDataDataSetting copy = new UserDataDataSetting(ExportPropertyName)
            {
                UseAllInReading = UseAllInReading,
                NameExportPropertyName = NameExportPropertyName,
                ValueExportPropertyName = ValueExportPropertyName
            };

            // The copy keeps its own initialized list and receives the same string entries. A null
            // source list therefore yields an empty list in the copy rather than null.
            if (UserData != null) copy.UserData.AddRange(UserData);
            return copy;
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("UserData", UserData);
            info.AddValue("UseAllInReading", UseAllInReading);

            // Names are written only when non-null; on reading, an absent entry leaves them null.
            if (NameExportPropertyName != null) info.AddValue("NameExportPropertyName", NameExportPropertyName);
            if (ValueExportPropertyName != null) info.AddValue("ValueExportPropertyName", ValueExportPropertyName);
        }
    }
}
