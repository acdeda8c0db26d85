/*
 * Abstract base for report settings that carries a DataFormat string and raises Updated whenever
 * DataFormat is assigned or NotifyUpdated is called. It supports binary serialization:
 * GetObjectData writes DataFormat under the key "DataFormat", and the serialization constructor
 * reads it back. The copy constructor duplicates name, storage id and DataFormat.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Reporting
{
    [Serializable]
    [KnownType(typeof(string))]
    public abstract class ReportSettingsBase : NamedStorable, ILocalizedTypeName
    {
        protected string dataFormat;

        public event EventHandler Updated;

        public const int DEFAULT_PERFORATOR_MARGIN_MM = 9;

        public abstract string GetLocalizedTypeName(CultureInfo cultureInfo);

        public abstract void SetDefaultValues(CultureInfo cultureInfo);

        public abstract ReportSettingsBase Copy();

        public ReportSettingsBase(string name) : base(name)
        {
            this.dataFormat = String.Empty;
        }

        public ReportSettingsBase(string name, long storageId) : base(name, storageId)
        {
            this.dataFormat = String.Empty;
        }

        /// <summary>
        /// Scans every serialized entry and keeps only DataFormat, ignoring the others; if the
        /// entry is absent the field stays null.
        /// </summary>
        public ReportSettingsBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            var enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var entry = enumerator.Current;

                switch (entry.Name)
                {
                    case nameof(DataFormat):
                        // Goes through the property, but no handler can be subscribed yet, so
                        // Updated raises nothing.
                        this.DataFormat = entry.Value.ToString();
                        break;
                    default:
                        break;
                }
            }
        }

        public ReportSettingsBase(ReportSettingsBase reportSettingsBase) : base(String.Copy(reportSettingsBase.Name))
        {
            // Storage id is copied only when the source has one.
            if (reportSettingsBase.StorageId.HasValue)
            {
                this.StorageId = reportSettingsBase.StorageId.Value;
            }

            this.dataFormat = String.Copy(reportSettingsBase.DataFormat);
        }

        public string DataFormat
        {
            get => this.dataFormat;

            set
            {
                this.dataFormat = value;
                NotifyUpdated();
            }
        }

        public void NotifyUpdated()
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            this.Updated?.Invoke(this, new EventArgs());
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(nameof(DataFormat), this.DataFormat);
        }
    }
}
