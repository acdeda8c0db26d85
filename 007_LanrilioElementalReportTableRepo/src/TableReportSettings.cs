/*
 * Holds every option of the table report and moves it between memory, serialized configuration and
 * copies. Each constructor first applies localized defaults through initDefaultValues and then
 * overwrites them: the serialization constructor with whatever named entries are present, the copy
 * constructor with the source's values. GetObjectData writes properties under the same names the
 * serialization constructor reads, so a new property must be handled in GetObjectData, the
 * serialization constructor, the copy constructor and initDefaultValues. DataContent depends on
 * the professional license both when read and when written.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Report.TableReport.Properties;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Report.TableReport
{
    /// <summary>
    /// Serialized through ISerializable, so the named entries written in GetObjectData, not the
    /// field layout, form the stored format.
    /// </summary>
    [Serializable]
    // Do not change name, already used in config files!
    public class TableReportSettings : ReportSettingsBase, ISerializable
    {
        /// <summary>
        /// Has the same text as the name TableReport reports to the host.
        /// </summary>
        public const string ReportTypeName = "table";

        // Margin
        public Margin PageMargin { get; set; }

        // Content
        public int ContentFontSize { get; set; }
        public string ContentFontName { get; set; }
        public bool ShowPageNumber { get; set; }
        public bool ShowPrintDate { get; set; }
        public bool ShowPrintTime { get; set; }
        public bool ShowLogo { get; set; }
        public Alignment LogoPosition { get; set; }
        public byte[] LogoImageData { get; set; }

        public string HeaderText { get; set; }
        public bool ShowHeaderText { get; set; }
        public bool AddressAndLogoInSameLine { get; set; }

        public string TitleText { get; set; }
        public Alignment AlignmentCustomHeader { get; set; }
        public string TitleFontName { get; set; }
        public int TitleFontSize { get; set; }
        public bool ScaleTablesToPageSize { get; set; }

        public string AdditionalText { get; set; }
        /// <summary>
        /// Backing list, only written while a professional license is present.
        /// </summary>
        private List<DataGroupFlags> dataContent;
        /// <summary>
        /// Without a professional license the getter ignores the stored list and builds a new
        /// DataGroupFlags.All.ToOrganizedList() on every read, and the setter discards the value;
        /// with one, both pass straight through. So an unlicensed DataContent cannot be narrowed,
        /// and a list assigned while licensed is hidden, not cleared, if the license later
        /// disappears.
        /// </summary>
        public List<DataGroupFlags> DataContent { get => LicensingHelper.HasProfessionalLicense ? dataContent : DataGroupFlags.All.ToOrganizedList(); set { if (LicensingHelper.HasProfessionalLicense) dataContent = value; } }

        public bool ShowAdditionalImage { get; set; }
        public byte[] AdditionalImageData { get; set; }
        public Alignment AdditionalImagePosition { get; set; }

        /// <summary>
        /// Read-only copies of the private bounds, initialized from the constants below; LogoZoom
        /// itself is stored as set, with no clamping in this class.
        /// </summary>
        public double LogoZoomMinimum { get; } = logoZoomMinimum;
        public double LogoZoomMaximum { get; } = logoZoomMaximum;
        public double LogoZoom { get; set; }

        /// <summary>
        /// Same pattern as the logo bounds, for AdditionalImageZoom.
        /// </summary>
        public double AdditionalImageZoomMinimum { get; } = additionalImageZoomMinimum;
        public double AdditionalImageZoomMaximum { get; } = additionalImageZoomMaximum;
        public double AdditionalImageZoom { get; set; }

        public bool IndicateColumnBreaks{ get; set; }
        public List<string> UserDataGroups{ get; set; }
        public bool IsPageOrientationPortrait { get; set; }
        public string HeaderFontName { get; set; }
        public int HeaderFontSize { get; set; }

        public DataGroupFlags DataGroups { get; set; }
        public bool ScaleUnlimited { get; set; }
        public string AdditionalTextFontName { get; set; }
        public int AdditionalTextFontSize { get; set; }

        public List<string> UserDataSelection { get; set; }
        public bool UseUserDataSelection { get; set; }
        public bool ShowEmptyUserData { get; set; }

        public ElementOrder ElementOrder { get; set; }
        public bool UseCustomElementSelection { get; set; }
        public bool HideNonDetected { get; set; }
        public List<Element> CustomElementSelection { get; set; }

        public bool UsePerforatorMargin { get; set; }
        public int PerforatorMarginMM { get; set; }

        public bool ShowStandardDeviation { get; set; } 

        /// <summary>
        /// Only this class sets it: defaults hold one two-letter language code, and deserialization
        /// or copying replaces it with the source array; its first entry picks the culture used for
        /// defaults.
        /// </summary>
        public string[] Languages { get; internal set; }

        // Default
        private const int defaultFontSize = 14;
        private const int defaultTitleFontSize = 26;
        /// <summary>
        /// Single font name that initDefaultValues applies to content, title, header and additional
        /// text.
        /// </summary>
        private const string defaultFont = "Arial";

        // Default Logo
        private const double logoZoomMinimum = 0.1;
        /// <summary>
        /// Together with the minimum, the logo zoom range is 0.1 to 4, and 1 is the default.
        /// </summary>
        private const double logoZoomMaximum = 4;
        private const double logoZoomDefault = 1;
        /// <summary>
        /// The additional image uses the same 0.1 to 4 range and default of 1 as the logo.
        /// </summary>
        private const double additionalImageZoomMinimum = 0.1;
        private const double additionalImageZoomMaximum = 4;
        private const double additionalImageDefault = 1;

        /// <summary>
        /// Creates settings for a new report: PDF output plus defaults localized for the given
        /// culture.
        /// </summary>
        public TableReportSettings(
            CultureInfo cultureInfo)
            : base("tablereport")
        {
            // dataFormat is a base-class field; the copy constructor copies it from the source's
            // DataFormat.
            this.dataFormat = "PDF";
            initDefaultValues(cultureInfo);
        }

        /// <summary>
        /// Rebuilds settings from stored name-value pairs. Defaults are applied first, so entries
        /// absent from older configuration keep their default, and names the switch does not know
        /// are skipped. A stored value whose type differs from its cast throws
        /// InvalidCastException, which is not caught here.
        /// </summary>
        public TableReportSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Fallback culture when the stored language list cannot give one.
            CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
            try
            {
                // Reads the first stored language. A missing Languages entry, a null or empty
                // array (GetCultureInfo then receives null) and an unknown culture name all throw,
                // and each falls back to the current UI culture. Example: a stored {"fr"} gives
                // French default texts before the stored values overwrite them.
                cultureInfo = CultureInfo.GetCultureInfo(((string[])info.GetValue("Languages", typeof(string[])))?.FirstOrDefault());
            }
            catch
            {
                cultureInfo = CultureInfo.CurrentUICulture;
            }
            // Also resets Languages to the culture's two-letter code; the Languages case below
            // restores the stored array when present.
            initDefaultValues(cultureInfo);
            // Walks the stored entries instead of looking up each name, so a missing name never
            // throws.
            var enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;
                switch (item.Name)
                {
                    // Overwrites the localized default name that initDefaultValues assigned.
                    case "Name":
                        Name = (string)item.Value;
                        continue;
                    case "ContentFontName":
                        ContentFontName = (string)item.Value;
                        continue;
                    case "ShowPrintDate":
                        ShowPrintDate = (bool)item.Value;
                        continue;
                    case "ShowPrintTime":
                        ShowPrintTime = (bool)item.Value;
                        continue;
                    case "ContentFontSize":
                        ContentFontSize = (int)item.Value;
                        continue;
                    case "PageMargin":
                        PageMargin = (Margin)item.Value;
                        continue;
                    case "ShowPageNumber":
                        ShowPageNumber = (bool)item.Value;
                        continue;
                    case "HeaderText":
                        HeaderText = (string)item.Value;
                        continue;
                    case "AlignmentCustomHeader":
                        AlignmentCustomHeader = (Alignment)item.Value;
                        continue;
                    case "LogoImageData":
                        LogoImageData = (byte[])item.Value;
                        continue;
                    case "LogoPosition":
                        LogoPosition = (Alignment)item.Value;
                        continue;
                    case "ShowHeaderText":
                        ShowHeaderText = (bool)item.Value;
                        continue;
                    case "AddressAndLogoInSameLine":
                        AddressAndLogoInSameLine = (bool)item.Value;
                        continue;
                    case "ShowLogo":
                        ShowLogo = (bool)item.Value;
                        continue;
                    case "TitleFontName":
                        TitleFontName = (string)item.Value;
                        continue;
                    case "TitleFontSize":
                        TitleFontSize = (int)item.Value;
                        continue;
                    case "TitleText":
                        TitleText = (string)item.Value;
                        continue;
                    case "ScaleTablesToPageSize":
                        ScaleTablesToPageSize = (bool)item.Value;
                        continue;
                    case "AdditionalText":
                        AdditionalText = (string)item.Value;
                        continue;
                    case "AdditionalImageData":
                        AdditionalImageData = (byte[])item.Value;
                        continue;
                    case "AdditionalImagePosition":
                        AdditionalImagePosition = (Alignment)item.Value;
                        continue;
                    case "LogoZoom":
                        LogoZoom = (double)item.Value;
                        continue;
                    case "AdditionalImageZoom":
                        AdditionalImageZoom = (double)item.Value;
                        continue;
                    case "ShowAdditionalImage":
                        ShowAdditionalImage = (bool)item.Value;
                        continue;
                    case "IndicateColumnBreaks":
                        IndicateColumnBreaks = (bool)item.Value;
                        continue;
                    case "UserDataGroups":
                        UserDataGroups = (List<string>)item.Value;
                        continue;
                    case "IsPageOrientationPortrait":
                        IsPageOrientationPortrait = (bool)item.Value;
                        continue;
                    case "HeaderFontName":
                        HeaderFontName = (string)item.Value;
                        continue;
                    case "HeaderFontSize":
                        HeaderFontSize = (int)item.Value;
                        continue;
                    case "DataGroups":
                        DataGroups = (DataGroupFlags)item.Value;
                        continue;
                    case "ScaleUnlimited":
                        ScaleUnlimited = (bool)item.Value;
                        continue;
                    case "AdditionalTextFontName":
                        AdditionalTextFontName = (string)item.Value;
                        continue;
                    case "UserDataSelection":
                        UserDataSelection = (List<string>)item.Value;
                        continue;
                    case "UseUserDataSelection":
                        UseUserDataSelection = (bool)item.Value;
                        continue;
                    case "ShowEmptyUserData":
                        ShowEmptyUserData = (bool)item.Value;
                        continue;
                    case "UseCustomElementSelection":
                        UseCustomElementSelection = (bool)item.Value;
                        continue;
                    case "CustomElementSelection":
                        CustomElementSelection = (List<Element>)item.Value;
                        continue;
                    case "HideNonDetected":
                        HideNonDetected = (bool)item.Value;
                        continue;
                    case "UsePerforatorMargin":
                        UsePerforatorMargin = (bool)item.Value;
                        continue;
                    case "ElementOrder":
                        ElementOrder = (ElementOrder)item.Value;
                        continue;
                    case "ShowStandardDeviation":
                        ShowStandardDeviation = (bool)item.Value;
                        continue;

                    case "PerforatorMarginMM":
                        PerforatorMarginMM = (int)item.Value;
                        continue;
                    case "Languages":
                        Languages = (string[])item.Value;
                        continue;
                    case "DataContent":
                        // Goes through the license-dependent setter, so without a professional
                        // license the stored list is dropped.
                        DataContent = (List<DataGroupFlags>)item.Value;
                        continue;
                    case "AdditionalTextFontSize":
                        AdditionalTextFontSize = (int)item.Value;
                        continue;

                }
            }
        }

        /// <summary>
        /// Copy constructor used by Copy. Byte arrays, lists and Languages are duplicated, and
        /// PageMargin is a new Margin built from the source's, so either object can be edited
        /// without touching the other; other values are assigned directly. DataFormat, Languages,
        /// UserDataGroups, UserDataSelection, CustomElementSelection and DataContent are each read
        /// through a call that throws on null.
        /// </summary>
        public TableReportSettings(TableReportSettings tableReportSettings)
           : base(tableReportSettings.Name)
        {
            dataFormat = string.Copy(tableReportSettings.DataFormat);
            CultureInfo culture = CultureInfo.CurrentUICulture;
            // An empty Languages array yields null here and keeps the current UI culture; an
            // unknown culture name is caught the same way.
            string firstLanguage = tableReportSettings.Languages.FirstOrDefault();
            if (firstLanguage != null)
            {
                try { culture = CultureInfo.GetCultureInfo(firstLanguage); } catch { culture = CultureInfo.CurrentUICulture; }
            }
            initDefaultValues(culture);

            Name = tableReportSettings.Name;
            ContentFontName = tableReportSettings.ContentFontName;
            ShowPrintDate = tableReportSettings.ShowPrintDate;
            ShowPrintTime = tableReportSettings.ShowPrintTime;
            ContentFontSize = tableReportSettings.ContentFontSize;
            PageMargin = new Margin(tableReportSettings.PageMargin);
            ShowPageNumber = tableReportSettings.ShowPageNumber;
            HeaderText = tableReportSettings.HeaderText;
            AlignmentCustomHeader = tableReportSettings.AlignmentCustomHeader;
            // Null image data stays null; otherwise a new array holding the same bytes is
            // assigned.
            LogoImageData = tableReportSettings.LogoImageData?.ToArray();
            LogoPosition = tableReportSettings.LogoPosition;
            LogoZoom = tableReportSettings.LogoZoom;
            ShowHeaderText = tableReportSettings.ShowHeaderText;
            AddressAndLogoInSameLine = tableReportSettings.AddressAndLogoInSameLine;
            ShowLogo = tableReportSettings.ShowLogo;
            TitleFontName = tableReportSettings.TitleFontName;
            TitleFontSize = tableReportSettings.TitleFontSize;
            TitleText = tableReportSettings.TitleText;
            ScaleTablesToPageSize = tableReportSettings.ScaleTablesToPageSize;
            AdditionalText = tableReportSettings.AdditionalText;
            AdditionalTextFontName = tableReportSettings.AdditionalTextFontName;
            AdditionalTextFontSize = tableReportSettings.AdditionalTextFontSize;
            AdditionalImageData = tableReportSettings.AdditionalImageData?.ToArray();
            AdditionalImagePosition = tableReportSettings.AdditionalImagePosition;
            AdditionalImageZoom = tableReportSettings.AdditionalImageZoom;
            ShowAdditionalImage = tableReportSettings.ShowAdditionalImage;
            IndicateColumnBreaks = tableReportSettings.IndicateColumnBreaks;
            // Each list is rebuilt from a snapshot, so adding or removing items on one object does
            // not change the other.
            UserDataGroups = new List<string>(tableReportSettings.UserDataGroups.ToArray());
            IsPageOrientationPortrait = tableReportSettings.IsPageOrientationPortrait;
            HeaderFontName = tableReportSettings.HeaderFontName;
            HeaderFontSize = tableReportSettings.HeaderFontSize;
            DataGroups = tableReportSettings.DataGroups;
            ScaleUnlimited = tableReportSettings.ScaleUnlimited;
            UserDataSelection = new List<string>(tableReportSettings.UserDataSelection.ToArray());
            UseUserDataSelection = tableReportSettings.UseUserDataSelection;
            ShowEmptyUserData = tableReportSettings.ShowEmptyUserData;
            ElementOrder = tableReportSettings.ElementOrder;
            UseCustomElementSelection = tableReportSettings.UseCustomElementSelection;
            HideNonDetected = tableReportSettings.HideNonDetected;
            CustomElementSelection = new List<Element>(tableReportSettings.CustomElementSelection.ToArray());
            UsePerforatorMargin = tableReportSettings.UsePerforatorMargin;
            PerforatorMarginMM = tableReportSettings.PerforatorMarginMM;
            ShowStandardDeviation = tableReportSettings.ShowStandardDeviation;
            // Duplicated, so the copy's first language, and with it its default culture, matches
            // the source's.
            Languages = tableReportSettings.Languages.ToArray();
            // Reads through the license-aware getter and writes through the license-aware setter,
            // so without a professional license nothing is stored and the copy keeps reporting the
            // full list.
            DataContent = new List<DataGroupFlags>(tableReportSettings.DataContent.ToArray());
        }

        /// <summary>
        /// Uses the same reportName resource that initDefaultValues assigns to Name, looked up for
        /// the requested culture.
        /// </summary>
        public override string GetLocalizedTypeName(CultureInfo cultureInfo) =>
            LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("reportName", cultureInfo);

        /// <summary>
        /// Resets every property, Name and Languages included, to the defaults for the culture.
        /// </summary>
        public override void SetDefaultValues(CultureInfo cultureInfo) =>
            initDefaultValues(cultureInfo);

        /// <summary>
        /// Writes each property under the key the serialization constructor switches on; a renamed
        /// key would be skipped on load and the default used instead. The base call runs before
        /// this class adds its entries.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("ContentFontName", ContentFontName);
            info.AddValue("ShowPrintDate", ShowPrintDate);
            info.AddValue("ShowPrintTime", ShowPrintTime);
            info.AddValue("ContentFontSize", ContentFontSize);
            info.AddValue("PageMargin", PageMargin);
            info.AddValue("ShowPageNumber", ShowPageNumber);
            info.AddValue("HeaderText", HeaderText);
            info.AddValue("AlignmentCustomHeader", AlignmentCustomHeader);
            info.AddValue("LogoImageData", LogoImageData);
            info.AddValue("LogoPosition", LogoPosition);
            info.AddValue("LogoZoom", LogoZoom);
            info.AddValue("AdditionalImageZoom", AdditionalImageZoom);
            info.AddValue("ShowHeaderText", ShowHeaderText);
            info.AddValue("AddressAndLogoInSameLine", AddressAndLogoInSameLine);
            info.AddValue("ShowLogo", ShowLogo);
            info.AddValue("TitleFontName", TitleFontName);
            info.AddValue("TitleFontSize", TitleFontSize);
            info.AddValue("TitleText", TitleText);
            info.AddValue("ScaleTablesToPageSize", ScaleTablesToPageSize);
            info.AddValue("AdditionalText", AdditionalText);
            info.AddValue("AdditionalImageData", AdditionalImageData);
            info.AddValue("AdditionalImagePosition", AdditionalImagePosition);
            info.AddValue("ShowAdditionalImage", ShowAdditionalImage);
            info.AddValue("IndicateColumnBreaks", IndicateColumnBreaks);
            info.AddValue("UserDataGroups", UserDataGroups);
            info.AddValue("IsPageOrientationPortrait", IsPageOrientationPortrait);
            info.AddValue("HeaderFontName", HeaderFontName);
            info.AddValue("HeaderFontSize", HeaderFontSize);
            info.AddValue("DataGroups", DataGroups);
            info.AddValue("ScaleUnlimited", ScaleUnlimited);
            info.AddValue("AdditionalTextFontName", AdditionalTextFontName);
            info.AddValue("AdditionalTextFontSize", AdditionalTextFontSize);
            info.AddValue("UserDataSelection", UserDataSelection);
            info.AddValue("UseUserDataSelection", UseUserDataSelection);
            info.AddValue("ShowEmptyUserData", ShowEmptyUserData);
            info.AddValue("ElementOrder", ElementOrder);
            info.AddValue("UseCustomElementSelection", UseCustomElementSelection);
            info.AddValue("HideNonDetected", HideNonDetected);
            info.AddValue("CustomElementSelection", CustomElementSelection);
            info.AddValue("UsePerforatorMargin", UsePerforatorMargin);
            info.AddValue("PerforatorMarginMM", PerforatorMarginMM);
            info.AddValue("ShowStandardDeviation", ShowStandardDeviation);
            info.AddValue("Languages", Languages);
            // Serialized from the getter, so without a professional license the full
            // DataGroupFlags.All list is stored.
            info.AddValue("DataContent", DataContent);
        }

        /// <summary>
        /// Deep copy through the copy constructor, so edits to the copy's lists and images leave
        /// this instance unchanged.
        /// </summary>
        public override ReportSettingsBase Copy() =>
            new TableReportSettings(this);

        /// <summary>
        /// Assigns the full default state for a culture: localized name, title, header and footer
        /// texts from the Local resources, then fixed fonts, sizes, alignments and flags. Called by
        /// all three constructors before they apply their own values, and by SetDefaultValues.
        /// </summary>
        protected void initDefaultValues(CultureInfo cultureInfo)
        {
            var local = LocalizationHelper.GetLocalizedResources<Local>();
            Name = local.GetStringResource("reportName", cultureInfo);
            TitleText = local.GetStringResource("defaultTitle", cultureInfo);
            HeaderText = local.GetStringResource("defaultHeader", cultureInfo);
            AdditionalText = local.GetStringResource("defaultFooter", cultureInfo);
            // Goes through the DataContent setter, so this default is kept only under a
            // professional license.
            DataContent = DataGroupFlags.All.ToOrganizedList();

            ShowPageNumber = true;
            ShowPrintDate = true;
            PageMargin = new Margin(30, 25);
            ContentFontSize = defaultFontSize;
            ContentFontName = defaultFont;
            TitleFontName = defaultFont;
            TitleFontSize = defaultTitleFontSize;
            AdditionalTextFontName = defaultFont;
            AdditionalTextFontSize = defaultFontSize;
            // Logo and additional image start hidden, with no image data and a zoom of 1.
            ShowLogo = false;
            AlignmentCustomHeader = Alignment.Center;
            LogoImageData = null;
            LogoPosition = Alignment.Center;
            LogoZoom = logoZoomDefault;
            ShowHeaderText = true;
            AddressAndLogoInSameLine = false;
            ScaleTablesToPageSize = true;
            ShowAdditionalImage = false;
            AdditionalImageData = null;
            AdditionalImagePosition = Alignment.Center;
            AdditionalImageZoom = additionalImageDefault;
            IndicateColumnBreaks = true;
            UserDataGroups = new List<string>();
            IsPageOrientationPortrait = false;
            HeaderFontName = defaultFont;
            HeaderFontSize = defaultFontSize;
            DataGroups = DataGroupFlags.None;
            ScaleUnlimited = false;
            UserDataSelection = new List<string>();
            UseUserDataSelection = false;
            ShowEmptyUserData = false;
            ElementOrder = ElementOrder.CONTENT;
            UseCustomElementSelection = false;
            HideNonDetected = true;
            CustomElementSelection = new List<Element>();
            UsePerforatorMargin = false;
            // Takes its value from the DEFAULT_PERFORATOR_MARGIN_MM constant, while
            // UsePerforatorMargin above starts false.
            PerforatorMarginMM = DEFAULT_PERFORATOR_MARGIN_MM;
            ShowStandardDeviation = true;
            // Languages holds only the two-letter code; for example a de-DE culture stores {"de"},
            // which rebuilds the neutral culture "de" when read back.
            Languages = new string[] { cultureInfo.TwoLetterISOLanguageName };
        }
    }
}
