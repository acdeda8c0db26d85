/*
 * Defines an export setting valid for all device groups whose only extra field is
 * UseAnalyzerTopMatch. It reads, writes and copies that flag alongside the base entries.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Exporting.CommonExportSettings
{
    [Serializable]
    public class MaterialDataSetting : ExportDataSetting
    {
        public MaterialDataSetting (String exportPropertyName) : base(
             exportPropertyName, ExportDataSettingIds.MATERIAL,
            DeviceGroup.ALL)
        {
        }

        public MaterialDataSetting (SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "UseAnalyzerTopMatch":
                        // An absent entry leaves the flag at its false default; a present entry
                        // must hold a bool for the unboxing cast.
                        UseAnalyzerTopMatch = (bool)entry.Value;
                        break;
                }
            }
        }

        public Boolean UseAnalyzerTopMatch { get; set; } = false;

        public override ExportDataSetting Copy ()
        {
            // The copy gets the same property name and flag, with the id and device group taken
            // from the fixed constructor values.
            return new MaterialDataSetting(ExportPropertyName)
            {
                UseAnalyzerTopMatch = UseAnalyzerTopMatch
            };
        }

        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("UseAnalyzerTopMatch", UseAnalyzerTopMatch);
        }
    }
}
