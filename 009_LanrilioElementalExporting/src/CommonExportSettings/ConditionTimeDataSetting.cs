/*
 * Defines an export setting for condition times that adds no data of its own. It is fixed to
 * CONDITION_TIMES and the SPARK group, and its serialization and copying defer to
 * ExportDataSetting.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class ConditionTimeDataSetting : ExportDataSetting
    {
        public ConditionTimeDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.CONDITION_TIMES,
            DeviceGroup.SPARK)
        {
        }

        public ConditionTimeDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
        }

        public override ExportDataSetting Copy ()
        {
            // Only the property name is passed on; the id and device group come back from the
            // constructor's fixed values.
            return new ConditionTimeDataSetting(ExportPropertyName);
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
