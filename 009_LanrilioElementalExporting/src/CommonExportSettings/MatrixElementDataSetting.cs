/*
 * Defines an export setting for the matrix element that adds no data of its own. It is fixed to
 * MATRIX_ELEMENT and the SPARK group, and its serialization and copying defer to
 * ExportDataSetting.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class MatrixElementDataSetting : ExportDataSetting
    {
        public MatrixElementDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.MATRIX_ELEMENT,
            DeviceGroup.SPARK)
        {
        }

        public MatrixElementDataSetting (SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
        }

        public override ExportDataSetting Copy ()
        {
            // Only the property name is passed on; the id and device group come back from the
            // constructor's fixed values.
            return new MatrixElementDataSetting(ExportPropertyName);
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
