/*
 * Holds the settings for spectrum export, which consist of a single XL23D filter choice on top of
 * the shared export settings base. The filter travels through binary serialization under the key
 * "SpectrumFilter": GetObjectData writes it after the base data, and the deserializing constructor
 * scans the stored entries for that key. Defaults come from initializeDefaultValues, which is
 * reached from the CultureInfo constructor or from SetDefaultValues and sets a localized name and
 * the LIGHT filter. The other constructors leave the filter unset until a caller assigns it.
 */
namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    #region Using Directives

    using Lanrilio.Elemental.Exporting.CommonExportSettings;
    using Lanrilio.Elemental.XL23D;
    using Lanrilio.Localization;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.Serialization;

    #endregion Using Directives

    [Serializable]
    public class SpectrumExportSettings : ExportSettingsBase
    {
        #region Protected Fields

        /// <summary>
        /// Passed to the base constructor by the CultureInfo overload, after which
        /// initializeDefaultValues replaces Name with the localized export name.
        /// </summary>
        protected const string name = "spectrumExport";

        #endregion Protected Fields

        #region Private Fields
        protected Lanrilio.Elemental.XL23D.Filter spectrumFilter;

        #endregion Private Fields
        #region Public Constructors

        public SpectrumExportSettings(string name)
            : base(name)
        {
        }

        public SpectrumExportSettings(CultureInfo cultureInfo) : base(name)
        {
            this.initializeDefaultValues(cultureInfo);
        }

        public SpectrumExportSettings(ExportSettingsBase exportSettingsBase)
            : base(exportSettingsBase)
        {
        }

        public SpectrumExportSettings(string name, long storageId) : base(name, storageId)
        {
        }

        /// <summary>
        /// Walks every serialized entry instead of calling GetValue, so a stream without a
        /// SpectrumFilter entry leaves the filter unset instead of throwing. The case label uses
        /// nameof(SpectrumFilter), which must stay equal to the literal key written in
        /// GetObjectData.
        /// </summary>
        public SpectrumExportSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            var enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var entry = enumerator.Current;

                switch (entry.Name)
                {
                    case nameof(SpectrumFilter):
                        SpectrumFilter = (Lanrilio.Elemental.XL23D.Filter)entry.Value;
                        break;
                }
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public Lanrilio.Elemental.XL23D.Filter SpectrumFilter
        {
            get
            {
                return this.spectrumFilter;
            }
            set
            {
                this.spectrumFilter = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The copy is built from Name and SpectrumFilter only, so any other state held by the
        /// base, such as a storage id from the (name, storageId) constructor, is not passed on by
        /// this method.
        /// </summary>
        public override ExportSettingsBase Copy()
        {
            return new SpectrumExportSettings(this.Name)
            {
                SpectrumFilter = this.SpectrumFilter
            };
        }

        /// <summary>
        /// Returns a new empty list on every call, so spectrum export offers no default data
        /// columns.
        /// </summary>
        public override List<ExportDataSetting> GetAllDefaultExportDataSettings(CultureInfo cultureInfo)
        {
            return new List<ExportDataSetting>();
        }

        public override string GetLocalizedTypeName(CultureInfo cultureInfo)
        {
            return LocalizationHelper.GetLocalizedResources<Properties.Local>().GetStringResource("exportName", cultureInfo);
        }

        public override void SetDefaultValues(CultureInfo cultureInfo)
        {
            initializeDefaultValues(cultureInfo);
        }

        #endregion Public Methods

        #region Protected Methods

        protected override bool hasCommonSettings()
        {
            return false;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SpectrumFilter", SpectrumFilter);
        }
        /// <summary>
        /// Both the CultureInfo constructor and SetDefaultValues end here, so a reset restores the
        /// LIGHT filter as well as the name.
        /// </summary>
        protected void initializeDefaultValues(CultureInfo cultureInfo)
        {
            var local = LocalizationHelper.GetLocalizedResources<Properties.Local>();
            Name = local.GetStringResource("exportName");
            SpectrumFilter = Lanrilio.Elemental.XL23D.Filter.LIGHT;
        }

        #endregion Protected Methods
    }
}
