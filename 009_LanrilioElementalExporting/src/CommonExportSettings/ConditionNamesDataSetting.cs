/*
 * Defines an export setting for condition names that adds no data of its own. It is fixed to
 * CONDITION_NAMES and the SPARK group, and its serialization and copying defer to
 * ExportDataSetting.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class ConditionNamesDataSetting : ExportDataSetting
    {
        public ConditionNamesDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.CONDITION_NAMES,
            DeviceGroup.SPARK)
        {
        }

        public ConditionNamesDataSetting (SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
        }

        public override ExportDataSetting Copy ()
        {
            // Only the property name is passed on; the id and device group come back from the
            // constructor's fixed values.
            return new ConditionNamesDataSetting(ExportPropertyName);
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
