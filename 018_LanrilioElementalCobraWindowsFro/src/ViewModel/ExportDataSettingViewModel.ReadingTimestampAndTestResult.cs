/*
 * View models bind the timestamp and test-result export settings to the UI. Each class keeps the
 * model object it was built with, reads its properties straight from that model and writes edits
 * back into it through the base class's set helper. Null strings from the UI are stored as empty
 * strings. The timestamp class also refreshes a combined flag that depends on both its own Format
 * and the base's export property name.
 */
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class ReadingTimestampExportDataSettingViewModel : ExportDataSettingViewModel
    {
        protected ReadingTimeStampDataSetting dataSetting;

        public ReadingTimestampExportDataSettingViewModel(ReadingTimeStampDataSetting dataSetting) : base(dataSetting)
            => this.dataSetting = dataSetting;

        public override string ExportPropertyName
        {
            get => base.ExportPropertyName;
            set
            {
                base.ExportPropertyName = value;
                // UsesAnyExportPropertyName depends on the base's UsesExportPropertyName, so
                // changing the base name must refresh the combined flag as well.
                RaisePropertyChanged(nameof(UsesAnyExportPropertyName));
            }
        }

        public string Format
        {
            get => dataSetting.Format;
            // Null becomes an empty string, so a format set here always leaves UsesFormat true.
            // The two flag names are passed along with Format so bindings on them update too.
            set => set(() => dataSetting.Format = (value ?? string.Empty), nameof(Format), nameof(UsesFormat), nameof(UsesAnyExportPropertyName));
        }

        public bool UsesFormat => Format != null;

        /// <summary>
        /// Uses the non-short-circuit |, so both operands are evaluated every time.
        /// </summary>
        public bool UsesAnyExportPropertyName => UsesExportPropertyName | UsesFormat;
    }

    public class TestResultExportDataSettingViewModel : ExportDataSettingViewModel
    {
        protected TestResultDataSetting dataSetting;

        public TestResultExportDataSettingViewModel(TestResultDataSetting dataSetting) : base(dataSetting)
            => this.dataSetting = dataSetting;

        public string NameInconclusive
        {
            get => dataSetting.NameInconclusive;
            set => set(() => dataSetting.NameInconclusive = (value ?? string.Empty), nameof(NameInconclusive));
        }

        public string NamePositive
        {
            get => dataSetting.NamePositive;
            set => set(() => dataSetting.NamePositive = (value ?? string.Empty), nameof(NamePositive));
        }

        public string NameNegative
        {
            get => dataSetting.NameNegative;
            set => set(() => dataSetting.NameNegative = (value ?? string.Empty), nameof(NameNegative));
        }

        /// <summary>
        /// The view-model name IsNumeric maps onto the model's UseNumeric.
        /// </summary>
        public bool IsNumeric
        {
            get => dataSetting.UseNumeric;
            set => set(() => dataSetting.UseNumeric = value, nameof(IsNumeric));
        }
    }
}
