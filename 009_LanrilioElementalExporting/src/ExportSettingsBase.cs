/*
 * Defines the abstract base for exporter settings: a named, storable object holding a data format
 * string and an ordered list of ExportDataSetting items. Concrete exporters supply the defaults,
 * localized type names, Copy and hasCommonSettings. Serialization writes the format and the list
 * after the base entries. The copying constructor duplicates the name, storage id, format and
 * every item via each item's Copy, and setting DataFormat raises Updated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Exporting
{
    /// <summary>
    /// KnownType lists the concrete setting types a data-contract serializer may meet in
    /// ExportDataSettings besides the declared base type.
    /// </summary>
    [Serializable]
    [KnownType(typeof(String))]
    [KnownType(typeof(ExportDataSetting))]
    [KnownType(typeof(ExportDataSettingIds))]
    [KnownType(typeof(ResultDataSetting))]
    [KnownType(typeof(ReadingTimeStampDataSetting))]
    [KnownType(typeof(UserDataDataSetting))]
    [KnownType(typeof(DrillDownDataSetting))]
    [KnownType(typeof(ConditionNamesDataSetting))]
    [KnownType(typeof(ConditionTimeDataSetting))]
    [KnownType(typeof(MaterialDataSetting))]
    public abstract class ExportSettingsBase : NamedStorable, ILocalizedTypeName
    {
        protected string dataFormat;
        /// <summary>
        /// Settings of the data exporting
        /// </summary>
        public List<ExportDataSetting> ExportDataSettings { get; set; } = new List<ExportDataSetting>();

        public abstract string GetLocalizedTypeName (CultureInfo cultureInfo);

        public ExportSettingsBase (string name) : base(name)
        {
            dataFormat = String.Empty;
        }

        public ExportSettingsBase (string name, long storageId) : base(name, storageId)
        {
            dataFormat = String.Empty;
        }

        /// <summary>
        /// If the stream has no DataFormat entry, dataFormat stays null here, whereas the other
        /// constructors set it to an empty string. Assigning through the DataFormat property calls
        /// NotifyUpdated, which does nothing yet because no handler can be attached during
        /// construction.
        /// </summary>
        public ExportSettingsBase (SerializationInfo info, StreamingContext context) : base(info, context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ExportDataSettings":
                        ExportDataSettings = (List<ExportDataSetting>)entry.Value;
                        break;
                    case "DataFormat":
                        DataFormat = (String)entry.Value;
                        break;
                }
            }
        }

        public ExportSettingsBase (ExportSettingsBase exportSettingsBase) : base(
            name: String.Copy(exportSettingsBase.Name ?? String.Empty))
        {
            // StorageId is copied only when the source has one; otherwise it stays as the
            // name-only base constructor left it.
            if (exportSettingsBase.StorageId != null) StorageId = exportSettingsBase.StorageId.Value;

            // The field is set directly, so no Updated event fires; Updated handlers are not
            // carried over to the copy.
            dataFormat = String.Copy(exportSettingsBase.DataFormat ?? String.Empty);
            // Each item's virtual Copy keeps its subclass and fields, so the two settings objects
            // share no ExportDataSetting instances.
            ExportDataSettings = exportSettingsBase.ExportDataSettings
                .Select(ds => ds.Copy()).ToList();
        }

        /// <summary>
        /// Serializes the data format and the export data settings into the parameter info.
        /// </summary>
        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DataFormat", DataFormat);
            info.AddValue("ExportDataSettings", ExportDataSettings);
        }

        public abstract void SetDefaultValues (CultureInfo cultureInfo);

        public abstract List<ExportDataSetting> GetAllDefaultExportDataSettings (CultureInfo cultureInfo);

        public String DataFormat {
            get
            {
                return dataFormat;
            }
            set
            {
                dataFormat = value;
                NotifyUpdated();
            }
        }

        public event EventHandler? Updated;

        public void NotifyUpdated ()
        {
            Updated?.Invoke(this, new EventArgs());
        }

        public bool UseExportDataSettings => hasCommonSettings();

        public abstract ExportSettingsBase Copy();

        /// <summary>
        /// If the implemented exporter has common settings (<see cref="GetAllDefaultExportDataSettings"/>
        /// should be implemented appropriately).
        /// </summary>
        protected abstract bool hasCommonSettings ();
    }
}
