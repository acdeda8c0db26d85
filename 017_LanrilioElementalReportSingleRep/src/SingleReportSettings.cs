/*
 * Holds the layout and content options for a single-reading report and moves them through three
 * paths: binary serialization (GetObjectData and the SerializationInfo constructor), XML (WriteXml
 * and ReadXml through SingleReportXmlSerialHelper) and in-memory copying (the copy constructor
 * behind Copy). Every constructor first calls initDefaultValues with a culture, which fills
 * localized texts and fixed defaults, and only then overwrites properties from its source. Because
 * of that order, a key missing from a binary stream keeps its default. The culture is taken from
 * the first entry of Languages when it parses, and otherwise from CurrentUICulture. The paths
 * carry different keys: only the binary one carries Languages, UserDataSelection and
 * HitIndicatorType; only XML carries StorageId and DataFormat; only the copy constructor carries
 * NumberOfDecimals and SplitFiles.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Elemental.Report.SingleReport.Properties;
using Lanrilio.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using Lanrilio.Elemental.Reporting.SettingsInterfaces;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Collections;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Lanrilio.Elemental.Report.SingleReport
{
	/// <summary>
	/// Marked [Serializable] and paired with the (SerializationInfo, StreamingContext) constructor
	/// and the GetObjectData override, so a binary formatter rebuilds instances through that
	/// constructor by key name rather than by copying fields. It also implements IXmlSerializable,
	/// so XmlSerializer goes through ReadXml and WriteXml instead of reflecting over the public
	/// properties.
	/// </summary>
	[Serializable()]
	public class SingleReportSettings : ReportSettingsBase, IOneFilePerReading, IXmlSerializable
	{
		/// <summary>
		/// The new modifier hides the base class constant of the same name. Because constants bind
		/// at compile time, code that reads ReportTypeName through ReportSettingsBase gets the base
		/// value, not "single".
		/// </summary>
		public new const String ReportTypeName = "single";

		/// <summary>
		/// Only initDefaultValues reads these defaults. Changing one affects newly built and reset
		/// settings, but stored data still overwrites them when it is loaded.
		/// </summary>
		private const int defaultFontSize = 12;
		private const int defaultTitleFontSize = 14;
		private const bool defaultTitleFontStileBold = true;
		private const int defaultNumberOfDecimals = 3;
		private const String defaultFont = "Arial";

		/// <summary>
		/// These bounds are only published through the read-only LogoZoomMinimum/Maximum and
		/// AdditionalImageZoomMinimum/Maximum properties. The LogoZoom and AdditionalImageZoom
		/// setters accept any double, and neither deserializer clamps, so a stored 10.0 is kept as
		/// 10.0.
		/// </summary>
		private const double logoZoomMinimum = 0.1;
		private const double logoZoomMaximum = 4.0;
		private const double logoZoomDefault = 1.0;
		private const double additionalImageZoomMinimum = 0.1;
		private const double additionalImageZoomMaximum = 4.0;
		private const double additionalImageDefault = 1.0;
	
	    /// <summary>
	    /// This is a public field, not a property. The code here uses only its first entry, which
	    /// the serialization and copy constructors pass to CultureInfo.GetCultureInfo to choose the
	    /// culture for defaults. initDefaultValues resets it to one two-letter code. The binary
	    /// path saves and restores the whole array, while the XML path neither writes nor reads it.
	    /// </summary>
	    public String[] Languages;

	    /// <summary>
	    /// Builds fresh settings entirely from defaults for the given culture. initDefaultValues
	    /// then assigns Name from the localized reportName resource, so the visible name follows
	    /// cultureInfo.
	    /// </summary>
	    public SingleReportSettings(CultureInfo cultureInfo)
			: base("singlereport")
		{
			initDefaultValues(cultureInfo);
		}

		/// <summary>
		/// Rebuilds settings from a binary stream written by GetObjectData in three steps: read
		/// Languages to pick a culture, apply that culture's defaults, then let each stored entry
		/// overwrite its property. The suppressions cover s?.FirstOrDefault(), which yields null
		/// when the stored array is null or empty.
		/// </summary>
		[SuppressMessage("Major Code Smell", "S2583:Check the condition. This will always evaluate to false", Justification = "return value could also be null")]
		[SuppressMessage("Minor Code Smell", "S2259:A null pointer dereference might occur on this object reference", Justification = "return value could also be null")]
		public SingleReportSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Fallback culture, kept when Languages is absent, null or empty, or names an unknown
			// culture.
			CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
			try
			{
				// GetValue throws SerializationException when the stream has no Languages entry.
				// The bare catch below turns that into the CurrentUICulture fallback instead of
				// failing the whole load.
				string[] s  = (string[])info.GetValue("Languages", typeof(string[]));
				// A null or empty array makes the argument null, and GetCultureInfo(null) throws
				// ArgumentNullException. An unrecognized name throws CultureNotFoundException. The
				// same catch handles both cases.
				cultureInfo = CultureInfo.GetCultureInfo(s?.FirstOrDefault());
			}
			catch
			{
				// ignore
				cultureInfo = CultureInfo.CurrentUICulture;
			}
			// Defaults must come before the entry loop. The loop only assigns keys that are
			// present, so every setting absent from the stream keeps its default. Running the loop
			// first would let initDefaultValues wipe the restored values.
			initDefaultValues(cultureInfo);

			// Walks every stored entry once. Names that match no case are skipped silently, so
			// extra keys in the stream do not break loading.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;
				// Each case unboxes entry.Value to the exact property type. A mismatch, such as a
				// stored double where int is expected, or null for a value type, throws. Nothing
				// here catches that, so the exception aborts deserialization.
				switch (entry.Name)
				{
					// Runs after initDefaultValues has set the localized name, so a stored Name
					// replaces the localized one.
					case "Name":
						Name = (string)entry.Value;
						break;
					case "PageMargin":
						PageMargin = (Margin)entry.Value;
						break;
					case "FontSizeTitle":
						FontSizeTitle = (int)entry.Value;
						break;
					case "AlignmentCustomHeader":
						AlignmentCustomHeader = (Alignment)entry.Value;
						break;
					case "FontSizeHeader":
						FontSizeHeader = (int)entry.Value;
						break;
					case "FontStyleBoldDeviceSerial":
						FontStyleBoldDeviceSerial = (bool)entry.Value;
						break;
					case "FontStyleBoldTitle":
						FontStyleBoldTitle = (bool)entry.Value;
						break;
					case "FontSizeGeneral":
						FontSizeGeneral = (int)entry.Value;
						break;
					case "FontSizeFooter":
						FontSizeFooter = (int)entry.Value;
						break;
					case "FontTitle":
						FontTitle = (string)entry.Value;
						break;
					case "FontHeader":
						FontHeader = (string)entry.Value;
						break;
					case "FontGeneral":
						FontGeneral = (string)entry.Value;
						break;
					case "FontFooter":
						FontFooter = (string)entry.Value;
						break;
					case "DeviceImageHeight":
						DeviceImageHeight = (double)entry.Value;
						break;
					case "ShowDeviceSerial":
						ShowDeviceSerial = (bool)entry.Value;
						break;
					case "ShowCustomHeader":
						ShowCustomHeader = (bool)entry.Value;
						break;
					case "AddressAndLogoInSameLine":
						AddressAndLogoInSameLine = (bool)entry.Value;
						break;
					case "ShowPageNumber":
						ShowPageNumber = (bool)entry.Value;
						break;
					case "ShowAdditionalImage":
						ShowAdditionalImage = (bool)entry.Value;
						break;
					case "ShowDeviceImage":
						ShowDeviceImage = (bool)entry.Value;
						break;
					case "ShowLogo":
						ShowLogo = (bool)entry.Value;
						break;
					case "ShowPrintDate":
						ShowPrintDate = (bool)entry.Value;
						break;
					case "ShowEmptyUserData":
						ShowEmptyUserData = (bool)entry.Value;
						break;
					case "TextCustomHeader":
						TextCustomHeader = (string)entry.Value;
						break;
					case "TextCustomFooter":
						TextCustomFooter = (string)entry.Value;
						break;
					case "TextTitle":
						TextTitle = (string)entry.Value;
						break;
					// The array from the stream is assigned as is. The copy constructor, in
					// contrast, clones image bytes with ToArray.
					case "AdditionalImageData":
						AdditionalImageData = (byte[])entry.Value;
						break;
					case "LogoImageData":
						LogoImageData = (byte[])entry.Value;
						break;
					case "LogoPosition":
						LogoPosition = (Alignment)entry.Value;
						break;
					case "AdditionalImagePosition":
						AdditionalImagePosition = (Alignment)entry.Value;
						break;
					case "LogoZoom":
						LogoZoom = (double)entry.Value;
						break;
					case "AdditionalImageZoom":
						AdditionalImageZoom = (double)entry.Value;
						break;
					case "UseCustomElementSelection":
						UseCustomElementSelection = (bool)entry.Value;
						break;
					// The stored list replaces the empty list from initDefaultValues. A stored
					// null leaves the property null, and the copy constructor's new
					// List<Element>(...) rejects a null source with ArgumentNullException.
					case "CustomElementSelection":
						CustomElementSelection = (List<Element>)entry.Value;
						break;
					case "TestedElementsColored":
						TestedElementsColored = (bool)entry.Value;
						break;
					case "AlwaysShowTestedElements":
						AlwaysShowTestedElements = (bool)entry.Value;
						break;
					case "ShowTestedElementsFirst":
						ShowTestedElementsFirst = (bool)entry.Value;
						break;
					case "HideNonTestedElements":
						HideNonTestedElements = (bool)entry.Value;
						break;
					case "HideNonDetected":
						HideNonDetected = (bool)entry.Value;
						break;
					case "ElementOrder":
						ElementOrder = (ElementOrder)entry.Value;
						break;
					case "UserDataSelection":
						UserDataSelection = (List<string>)entry.Value;
						break;
					case "UseUserDataSelection":
						UseUserDataSelection = (bool)entry.Value;
						break;
					case "ShowDeviceMicroImages":
						ShowDeviceMicroImages = (bool)entry.Value;
						break;
					case "ShowDeviceMacroImages":
						ShowDeviceMacroImages = (bool)entry.Value;
						break;
					case "ShowFirstUserImageRight":
						ShowFirstUserImageRight = (bool)entry.Value;
						break;
					case "UserImagesHeight":
						UserImagesHeight = (double)entry.Value;
						break;
					case "UserImagesMargin":
						UserImagesMargin = (double)entry.Value;
						break;
					case "ShowUserImages":
						ShowUserImages = (bool)entry.Value;
						break;
					case "ShowUser":
						ShowUser = (bool)entry.Value;
						break;
					case "UserImagesMaxNumber":
						UserImagesMaxNumber = (int)entry.Value;
						break;
					case "LimitUserImages":
						LimitUserImages = (bool)entry.Value;
						break;
					case "ShowUserImagesAboveResults":
						ShowUserImagesAboveResults = (bool)entry.Value;
						break;
					case "ShowMaterial":
						ShowMaterial = (bool)entry.Value;
						break;
					case "ShowSpecification":
						ShowSpecification = (bool)entry.Value;
						break;
					case "ShowHitIndicator":
						ShowHitIndicator = (bool)entry.Value;
						break;
					case "HitIndicatorType":
						HitIndicatorType = (ValueRangeIndicationTypes)entry.Value;
						break;
					case "OnlyShowAnalyzed":
						OnlyShowAnalyzed = (bool)entry.Value;
						break;
					case "ShowTestResult":
						ShowTestResult = (bool)entry.Value;
						break;
					case "UsePerforatorMargin":
						UsePerforatorMargin = (bool)entry.Value;
						break;
					// This key is only present when the writer's value differed from
					// DEFAULT_PERFORATOR_MARGIN_MM. Otherwise the default from initDefaultValues
					// stays, so a round trip still yields the same number.
					case "PerforatorMarginMM":
						PerforatorMarginMM = (int)entry.Value;
						break;
					case "OneFilePerReading":
						OneFilePerReading = (bool)entry.Value;
						break;
					// Replaces the single-entry array that initDefaultValues built, restoring
					// every stored language and not just the first.
					case "Languages":
						Languages = (string[])entry.Value;
						break;
					case "ShowBalance":
						ShowBalance = (bool)entry.Value;
						break;
					case "MoveBalanceDown":
						MoveBalanceDown = (bool)entry.Value;
						break;
					case "OptimizeImageSizes":
						OptimizeImageSizes = (bool)entry.Value;
						break;
					case "ShowReadingNo":
						ShowReadingNo = (bool)entry.Value;
						break;
					case "ShowMode":
						ShowMode = (bool)entry.Value;
						break;
					case "ShowDuration":
						ShowDuration = (bool)entry.Value;
						break;
					case "ShowDate":
						ShowDate = (bool)entry.Value;
						break;
					case "ShowTime":
						ShowTime = (bool)entry.Value;
						break;
					case "ShowMatrix":
						ShowMatrix = (bool)entry.Value;
						break;
				}
			}
		}

		// Copy constructor.
		public SingleReportSettings(SingleReportSettings singleReportSettings)
				: base(singleReportSettings.Name)
		{
			this.dataFormat = String.Copy(singleReportSettings.DataFormat);
			
			// Picks the culture from the source's first language. A null or empty Languages array
			// skips the lookup and keeps CurrentUICulture, and an unknown name is caught and
			// mapped back to CurrentUICulture.
			CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
			var lang = singleReportSettings.Languages?.FirstOrDefault();
			if (lang != null)
			{
				try
				{
					cultureInfo = CultureInfo.GetCultureInfo(lang);
				}
				catch
				{
					cultureInfo = CultureInfo.CurrentUICulture;

				}
			}
			// Defaults first, so any property not assigned below takes this culture's default
			// rather than the source's value.
			initDefaultValues(cultureInfo);

			// Restores the source's Name over the localized default, so a renamed report keeps its
			// name in the copy.
			this.Name = singleReportSettings.Name;
			// Reference-typed members are duplicated so either instance can be edited without
			// touching the other. The margin is rebuilt through Margin's constructor, the byte
			// arrays and Languages are cloned with ToArray, and both lists get new List instances.
			this.PageMargin = new Margin(singleReportSettings.PageMargin);
			this.FontSizeTitle = singleReportSettings.FontSizeTitle;
			this.AlignmentCustomHeader = singleReportSettings.AlignmentCustomHeader;
			this.FontSizeHeader = singleReportSettings.FontSizeHeader;
			this.FontStyleBoldDeviceSerial = singleReportSettings.FontStyleBoldDeviceSerial;
			this.FontStyleBoldTitle = singleReportSettings.FontStyleBoldTitle;
			this.FontSizeGeneral = singleReportSettings.FontSizeGeneral;
			this.FontSizeFooter = singleReportSettings.FontSizeFooter;
			this.FontTitle = singleReportSettings.FontTitle;
			this.FontHeader = singleReportSettings.FontHeader;
			this.FontGeneral = singleReportSettings.FontGeneral;
			this.FontFooter = singleReportSettings.FontFooter;
			this.ShowDeviceSerial = singleReportSettings.ShowDeviceSerial;
			this.ShowDeviceImage = singleReportSettings.ShowDeviceImage;
			this.ShowCustomHeader = singleReportSettings.ShowCustomHeader;
			this.AddressAndLogoInSameLine = singleReportSettings.AddressAndLogoInSameLine;
			this.ShowPageNumber = singleReportSettings.ShowPageNumber;
			this.ShowAdditionalImage = singleReportSettings.ShowAdditionalImage;
			this.ShowLogo = singleReportSettings.ShowLogo;
			this.ShowPrintDate = singleReportSettings.ShowPrintDate;
			this.ShowUser = singleReportSettings.ShowUser;
			this.ShowEmptyUserData = singleReportSettings.ShowEmptyUserData;
			this.TextCustomHeader = singleReportSettings.TextCustomHeader;
			this.TextCustomFooter = singleReportSettings.TextCustomFooter;
			this.TextTitle = singleReportSettings.TextTitle;
			// The ?. operator keeps a null image as null instead of throwing.
			this.LogoImageData = singleReportSettings.LogoImageData?.ToArray();
			this.AdditionalImageData = singleReportSettings.AdditionalImageData?.ToArray();
			this.LogoPosition = singleReportSettings.LogoPosition;
			this.AdditionalImagePosition = singleReportSettings.AdditionalImagePosition;
			this.LogoZoom = singleReportSettings.LogoZoom;
			this.AdditionalImageZoom = singleReportSettings.AdditionalImageZoom;
			this.HideNonDetected = singleReportSettings.HideNonDetected;
			this.UseCustomElementSelection = singleReportSettings.UseCustomElementSelection;
			// new List<Element>(null) throws ArgumentNullException, so the source's
			// CustomElementSelection must not be null. initDefaultValues starts it as an empty
			// list.
			this.CustomElementSelection = new List<Element>(singleReportSettings.CustomElementSelection);
			this.TestedElementsColored = singleReportSettings.TestedElementsColored;
			this.AlwaysShowTestedElements = singleReportSettings.AlwaysShowTestedElements;
			this.ShowTestedElementsFirst = singleReportSettings.ShowTestedElementsFirst;
			this.HideNonTestedElements = singleReportSettings.HideNonTestedElements;
			this.ElementOrder = singleReportSettings.ElementOrder;
			this.DeviceImageHeight = singleReportSettings.DeviceImageHeight;
			// Only this constructor carries NumberOfDecimals and SplitFiles; neither GetObjectData
			// nor WriteXml stores them. After a serialize/deserialize round trip, NumberOfDecimals
			// returns to defaultNumberOfDecimals and SplitFiles to false.
			this.NumberOfDecimals = singleReportSettings.NumberOfDecimals;
			this.OneFilePerReading = singleReportSettings.OneFilePerReading;
			this.SplitFiles = singleReportSettings.SplitFiles;
			// Same null rule as CustomElementSelection: the source list must exist for the List
			// constructor.
			this.UserDataSelection = new List<string>(singleReportSettings.UserDataSelection);
			this.UseUserDataSelection = singleReportSettings.UseUserDataSelection;
			this.ShowDeviceMicroImages = singleReportSettings.ShowDeviceMicroImages;
			this.ShowDeviceMacroImages = singleReportSettings.ShowDeviceMacroImages;
			this.ShowFirstUserImageRight = singleReportSettings.ShowFirstUserImageRight;
			this.UserImagesHeight = singleReportSettings.UserImagesHeight;
			this.UserImagesMargin = singleReportSettings.UserImagesMargin;
			this.UserImagesMaxNumber = singleReportSettings.UserImagesMaxNumber;
			this.LimitUserImages = singleReportSettings.LimitUserImages;
			this.ShowUserImages = singleReportSettings.ShowUserImages;
			this.ShowUserImagesAboveResults = singleReportSettings.ShowUserImagesAboveResults;
			this.ShowMaterial = singleReportSettings.ShowMaterial;
			this.ShowSpecification = singleReportSettings.ShowSpecification;
			this.ShowHitIndicator = singleReportSettings.ShowHitIndicator;
			this.HitIndicatorType = singleReportSettings.HitIndicatorType;
			this.OnlyShowAnalyzed = singleReportSettings.OnlyShowAnalyzed;
			this.ShowTestResult = singleReportSettings.ShowTestResult;
			this.UsePerforatorMargin = singleReportSettings.UsePerforatorMargin;
			this.PerforatorMarginMM = singleReportSettings.PerforatorMarginMM;
			// Cloned so that changing an element in one instance's array does not show in the
			// other; null stays null.
			this.Languages = singleReportSettings.Languages?.ToArray();
			this.ShowBalance = singleReportSettings.ShowBalance;
			this.MoveBalanceDown = singleReportSettings.MoveBalanceDown;
			this.OptimizeImageSizes = singleReportSettings.OptimizeImageSizes;
			this.ShowReadingNo = singleReportSettings.ShowReadingNo;
			this.ShowMode = singleReportSettings.ShowMode;
			this.ShowDuration = singleReportSettings.ShowDuration;
			this.ShowDate = singleReportSettings.ShowDate;
			this.ShowTime = singleReportSettings.ShowTime;
			this.ShowMatrix = singleReportSettings.ShowMatrix;
		}

		// Used for Report settings.
		public Margin PageMargin { get; set; }
		public int FontSizeTitle { get; set; }
		public int FontSizeHeader { get; set; }
		public bool FontStyleBoldDeviceSerial { get; set; }
		public bool FontStyleBoldTitle { get; set; }
		public int FontSizeGeneral { get; set; }
		public int FontSizeFooter { get; set; }
		public String FontTitle { get; set; }
		public String FontHeader { get; set; }
		public String FontGeneral { get; set; }
		public String FontFooter { get; set; }
		public bool ShowDeviceSerial { get; set; }
		public bool ShowCustomHeader { get; set; }
		public bool ShowDeviceImage { get; set; }
		public bool ShowUser { get; set; }
		public bool AddressAndLogoInSameLine { get; set; }
		public bool ShowEmptyUserData { get; set; }
		public String TextCustomHeader { get; set; }
		public String TextCustomFooter { get; set; }
		public String TextTitle { get; set; }
		private bool SplitFiles { get; set; }

		/// <summary>
		/// Implements IOneFilePerReading. It defaults to false and is carried by the binary, XML
		/// and copy paths alike.
		/// </summary>
		public bool OneFilePerReading { get; set; }

		public bool ShowPageNumber { get; set; }
		public bool ShowPrintDate { get; set; }
		public bool ShowLogo { get; set; }
		public bool ShowAdditionalImage { get; set; }
		/// <summary>
		/// Raw image bytes. The copy constructor clones them, while both deserializers assign the
		/// array they receive.
		/// </summary>
		public byte[] LogoImageData { get; set; }
		public byte[] AdditionalImageData { get; set; }
		public Alignment LogoPosition { get; set; }
		public Alignment AdditionalImagePosition { get; set; }
		public double LogoZoomMinimum
		{
			get { return logoZoomMinimum; }
		}
		public double LogoZoomMaximum
		{
			get { return logoZoomMaximum; }
		}
		public double LogoZoom {
			get;
			set;
		}
		public double AdditionalImageZoomMinimum
		{
			get { return additionalImageZoomMinimum; }
		}
		public double AdditionalImageZoomMaximum
		{
			get { return additionalImageZoomMaximum; }
		}
		public double AdditionalImageZoom {
			get;
			set;
		}

		public bool UseCustomElementSelection { get; set; }
		public bool HideNonDetected { get; set; }
		public ElementOrder ElementOrder { get; set; }

		/// <summary>
		/// Starts as an empty list from initDefaultValues. Either deserializer replaces it with the
		/// stored list, and the copy constructor with a new list holding the same items.
		/// </summary>
		public List<Element> CustomElementSelection {
			get;
			set;
		}

		public bool TestedElementsColored { get; set; }
		public bool AlwaysShowTestedElements { get; set; }
		public bool ShowTestedElementsFirst { get; set; }
		public bool HideNonTestedElements { get; set; }

		public double DeviceImageHeight { get; set; }
		public int NumberOfDecimals { get; set; }
		public double UserImagesHeight { get; set; }
		public double UserImagesMargin { get; set; }
		public bool ShowDeviceMicroImages { get; set; }
		public bool ShowDeviceMacroImages { get; set; }
		public bool ShowFirstUserImageRight { get; set; }
		public bool ShowUserImages { get; set; }
		public int UserImagesMaxNumber { get; set; }
		public bool LimitUserImages { get; set; }
		public bool ShowUserImagesAboveResults { get; set; }
		public Alignment AlignmentCustomHeader { get; set; }
		/// <summary>
		/// Saved only by the binary path. ReadXml has no case for it, so after an XML load it keeps
		/// whatever value the instance held before reading. HitIndicatorType behaves the same way.
		/// </summary>
		public List<string> UserDataSelection { get; set; }
		public bool UseUserDataSelection { get; set; }
		public bool ShowMaterial { get; set; }
		public bool ShowSpecification { get; set; }
		public bool ShowHitIndicator { get; set; }
		public ValueRangeIndicationTypes HitIndicatorType { get; set; }
		public bool OnlyShowAnalyzed { get; set; }
		public bool ShowTestResult { get; set; }

		public bool UsePerforatorMargin { get; set; }
		public int PerforatorMarginMM { get; set; }

		public bool ShowBalance { get; set; }
		public bool MoveBalanceDown { get; set; }
		public bool OptimizeImageSizes { get; set; }

		public bool ShowReadingNo { get; set; }
		public bool ShowMode { get; set; }
		public bool ShowDuration { get; set; }
		public bool ShowDate { get; set; }
		public bool ShowTime { get; set; }
		public bool ShowMatrix { get; set; }

		/// <summary>
		/// Lets code in this assembly raise the base NotifyUpdated after changing settings.
		/// </summary>
		internal void OnUpdate()
		{
			NotifyUpdated();
		}

		// Used in serialization
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first. This override then adds one entry per setting under the
			// names the deserialization constructor switches on; renaming a key on one side only
			// would silently drop that setting on load.
			base.GetObjectData(info, context);
			
			info.AddValue("PageMargin", PageMargin);
			info.AddValue("FontSizeTitle", FontSizeTitle);
			info.AddValue("AlignmentCustomHeader", AlignmentCustomHeader);
			info.AddValue("FontSizeHeader", FontSizeHeader);
			info.AddValue("FontStyleBoldDeviceSerial", FontStyleBoldDeviceSerial);
			info.AddValue("FontStyleBoldTitle", FontStyleBoldTitle);
			info.AddValue("FontSizeGeneral", FontSizeGeneral);
			info.AddValue("FontSizeFooter", FontSizeFooter);
			info.AddValue("FontTitle", FontTitle);
			info.AddValue("FontHeader", FontHeader);
			info.AddValue("FontGeneral", FontGeneral);
			info.AddValue("FontFooter", FontFooter);
			info.AddValue("DeviceImageHeight", DeviceImageHeight);
			info.AddValue("ShowDeviceSerial", ShowDeviceSerial);
			info.AddValue("ShowCustomHeader", ShowCustomHeader);
			info.AddValue("AddressAndLogoInSameLine", AddressAndLogoInSameLine);
			info.AddValue("ShowPageNumber", ShowPageNumber);
			info.AddValue("ShowDeviceImage", ShowDeviceImage);
			info.AddValue("ShowAdditionalImage", ShowAdditionalImage);
			info.AddValue("ShowUser", ShowUser);
			info.AddValue("ShowLogo", ShowLogo);
			info.AddValue("ShowPrintDate", ShowPrintDate);
			info.AddValue("ShowEmptyUserData", ShowEmptyUserData);
			info.AddValue("TextCustomHeader", TextCustomHeader);
			info.AddValue("TextCustomFooter", TextCustomFooter);
			info.AddValue("TextTitle", TextTitle);
			info.AddValue("LogoImageData", LogoImageData);
			info.AddValue("AdditionalImageData", AdditionalImageData);
			info.AddValue("LogoPosition", LogoPosition);
			info.AddValue("AdditionalImagePosition", AdditionalImagePosition);
			info.AddValue("LogoZoom", LogoZoom);
			info.AddValue("AdditionalImageZoom", AdditionalImageZoom);
			info.AddValue("UseCustomElementSelection", UseCustomElementSelection);
			info.AddValue("CustomElementSelection", CustomElementSelection);
			info.AddValue("TestedElementsColored", TestedElementsColored);
			info.AddValue("AlwaysShowTestedElements", AlwaysShowTestedElements);
			info.AddValue("ShowTestedElementsFirst", ShowTestedElementsFirst);
			info.AddValue("HideNonTestedElements", HideNonTestedElements);
			info.AddValue("HideNonDetected", HideNonDetected);
			info.AddValue("ElementOrder", ElementOrder);
			info.AddValue("ShowDeviceMicroImages", ShowDeviceMicroImages);
			info.AddValue("ShowDeviceMacroImages", ShowDeviceMacroImages);
			info.AddValue("ShowFirstUserImageRight", ShowFirstUserImageRight);
			info.AddValue("UserImagesHeight", UserImagesHeight);
			info.AddValue("UserImagesMargin", UserImagesMargin);
			info.AddValue("UserDataSelection", UserDataSelection);
			info.AddValue("UseUserDataSelection", UseUserDataSelection);
			info.AddValue("UserImagesMaxNumber", UserImagesMaxNumber);
			info.AddValue("LimitUserImages", LimitUserImages);
			info.AddValue("ShowUserImages", ShowUserImages);
			info.AddValue("ShowUserImagesAboveResults", ShowUserImagesAboveResults);
			info.AddValue("ShowMaterial", ShowMaterial);
			info.AddValue("ShowSpecification", ShowSpecification);
			info.AddValue("ShowHitIndicator", ShowHitIndicator);
			info.AddValue("HitIndicatorType", HitIndicatorType);
			info.AddValue("OnlyShowAnalyzed", OnlyShowAnalyzed);
			info.AddValue("ShowTestResult", ShowTestResult);
			info.AddValue("UsePerforatorMargin", UsePerforatorMargin);
			// When the margin equals DEFAULT_PERFORATOR_MARGIN_MM, the key is omitted entirely.
			// The reading constructor then keeps the value from initDefaultValues, so the margin
			// comes back either way.
			if (PerforatorMarginMM != DEFAULT_PERFORATOR_MARGIN_MM)
				info.AddValue("PerforatorMarginMM", PerforatorMarginMM); // b/c of upward-incomatibility, write value to GSettings only if != 9
			info.AddValue("OneFilePerReading", OneFilePerReading);
			// Languages is read twice on load: once before the defaults to choose the culture,
			// then again in the entry loop to restore the full array.
			info.AddValue("Languages", Languages);
			info.AddValue("ShowBalance", ShowBalance);
			info.AddValue("MoveBalanceDown", MoveBalanceDown);
			info.AddValue("OptimizeImageSizes", OptimizeImageSizes);
			info.AddValue("ShowReadingNo", ShowReadingNo);
			info.AddValue("ShowMode", ShowMode);
			info.AddValue("ShowDuration", ShowDuration);
			info.AddValue("ShowDate", ShowDate);
			info.AddValue("ShowTime", ShowTime);
			info.AddValue("ShowMatrix", ShowMatrix);
		}

		/// <summary>
		/// Does not use instance state. It looks up the reportName resource for the requested
		/// culture, the same string initDefaultValues uses as the default Name.
		/// </summary>
		public override string GetLocalizedTypeName(CultureInfo cultureInfo)
		{
			return LocalizationHelper.GetLocalizedResources<Properties.Local>().GetStringResource("reportName", cultureInfo);
		}

		/// <summary>
		/// Resets everything initDefaultValues covers, including Name, the custom texts, dataFormat
		/// and Languages, to the culture's defaults. StorageId and SplitFiles are not touched.
		/// </summary>
		public override void SetDefaultValues(CultureInfo cultureInfo)
		{
			initDefaultValues(cultureInfo);
		}

		/// <summary>
		/// No schema is supplied. For an IXmlSerializable type, XmlSerializer relies on ReadXml and
		/// WriteXml alone.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads settings through SingleReportXmlSerialHelper. Unlike the binary constructor, it
		/// applies no defaults first, so any key missing from the XML leaves the property as it was
		/// before the call.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			SingleReportXmlSerialHelper helper = new SingleReportXmlSerialHelper(reader);
			// Each pair from the helper's Data becomes a SingleReportXmlEntry. The projection is
			// lazy and is evaluated by the foreach. The switch unboxes entry.Value directly, so
			// every value must come out as the exact property type or the cast throws
			// InvalidCastException.
			IEnumerable<SingleReportXmlEntry> entries = helper.Data.Select((dt) => new SingleReportXmlEntry(dt.Key, dt.Value));
			foreach (SingleReportXmlEntry entry in entries)
			{
				// These cases match the names WriteXml emits. Unknown names fall through with no
				// effect.
				switch (entry.Name)
				{
					case "Name":
						Name = (string)entry.Value;
						break;
					// StorageId and DataFormat are only handled in the XML path; the binary
					// constructor's switch has no case for them.
					case "StorageId":
						StorageId = (int)entry.Value;
						break;

					case "DataFormat":
						DataFormat = (string)entry.Value;
						break;
					case "PageMargin":
						PageMargin = (Margin)entry.Value;
						break;
					case "FontSizeTitle":
						FontSizeTitle = (int)entry.Value;
						break;
					case "AlignmentCustomHeader":
						AlignmentCustomHeader = (Alignment)entry.Value;
						break;
					case "FontSizeHeader":
						FontSizeHeader = (int)entry.Value;
						break;
					case "FontStyleBoldDeviceSerial":
						FontStyleBoldDeviceSerial = (bool)entry.Value;
						break;
					case "FontStyleBoldTitle":
						FontStyleBoldTitle = (bool)entry.Value;
						break;
					case "FontSizeGeneral":
						FontSizeGeneral = (int)entry.Value;
						break;
					case "FontSizeFooter":
						FontSizeFooter = (int)entry.Value;
						break;
					case "FontTitle":
						FontTitle = (string)entry.Value;
						break;
					case "FontHeader":
						FontHeader = (string)entry.Value;
						break;
					case "FontGeneral":
						FontGeneral = (string)entry.Value;
						break;
					case "FontFooter":
						FontFooter = (string)entry.Value;
						break;
					case "DeviceImageHeight":
						DeviceImageHeight = (double)entry.Value;
						break;
					case "ShowDeviceSerial":
						ShowDeviceSerial = (bool)entry.Value;
						break;
					case "ShowCustomHeader":
						ShowCustomHeader = (bool)entry.Value;
						break;
					case "AddressAndLogoInSameLine":
						AddressAndLogoInSameLine = (bool)entry.Value;
						break;
					case "ShowPageNumber":
						ShowPageNumber = (bool)entry.Value;
						break;
					case "ShowAdditionalImage":
						ShowAdditionalImage = (bool)entry.Value;
						break;
					case "ShowDeviceImage":
						ShowDeviceImage = (bool)entry.Value;
						break;
					case "ShowUser":
						ShowUser = (bool)entry.Value;
						break;
					case "ShowLogo":
						ShowLogo = (bool)entry.Value;
						break;
					case "ShowPrintDate":
						ShowPrintDate = (bool)entry.Value;
						break;
					case "ShowEmptyUserData":
						ShowEmptyUserData = (bool)entry.Value;
						break;
					case "TextCustomHeader":
						TextCustomHeader = (string)entry.Value;
						break;
					case "TextCustomFooter":
						TextCustomFooter = (string)entry.Value;
						break;
					case "TextTitle":
						TextTitle = (string)entry.Value;
						break;
					case "AdditionalImageData":
						AdditionalImageData = (byte[])entry.Value;
						break;
					case "LogoImageData":
						LogoImageData = (byte[])entry.Value;
						break;
					case "LogoPosition":
						LogoPosition = (Alignment)entry.Value;
						break;
					case "AdditionalImagePosition":
						AdditionalImagePosition = (Alignment)entry.Value;
						break;
					case "LogoZoom":
						LogoZoom = (double)entry.Value;
						break;
					case "AdditionalImageZoom":
						AdditionalImageZoom = (double)entry.Value;
						break;
					case "UseCustomElementSelection":
						UseCustomElementSelection = (bool)entry.Value;
						break;
					case "CustomElementSelection":
						CustomElementSelection = (List<Element>)entry.Value;
						break;
					case "TestedElementsColored":
						TestedElementsColored = (bool)entry.Value;
						break;
					case "AlwaysShowTestedElements":
						AlwaysShowTestedElements = (bool)entry.Value;
						break;
					case "ShowTestedElementsFirst":
						ShowTestedElementsFirst = (bool)entry.Value;
						break;
					case "HideNonTestedElements":
						HideNonTestedElements = (bool)entry.Value;
						break;
					case "HideNonDetected":
						HideNonDetected = (bool)entry.Value;
						break;
					case "ElementOrder":
						ElementOrder = (ElementOrder)entry.Value;
						break;
					case "UseUserDataSelection":
						UseUserDataSelection = (bool)entry.Value;
						break;
					case "ShowDeviceMicroImages":
						ShowDeviceMicroImages = (bool)entry.Value;
						break;
					case "ShowDeviceMacroImages":
						ShowDeviceMacroImages = (bool)entry.Value;
						break;
					case "ShowFirstUserImageRight":
						ShowFirstUserImageRight = (bool)entry.Value;
						break;
					case "UserImagesHeight":
						UserImagesHeight = (double)entry.Value;
						break;
					case "UserImagesMargin":
						UserImagesMargin = (double)entry.Value;
						break;
					case "ShowUserImages":
						ShowUserImages = (bool)entry.Value;
						break;
					case "UserImagesMaxNumber":
						UserImagesMaxNumber = (int)entry.Value;
						break;
					case "LimitUserImages":
						LimitUserImages = (bool)entry.Value;
						break;
					case "ShowUserImagesAboveResults":
						ShowUserImagesAboveResults = (bool)entry.Value;
						break;
					case "ShowMaterial":
						ShowMaterial = (bool)entry.Value;
						break;
					case "ShowSpecification":
						ShowSpecification = (bool)entry.Value;
						break;
					case "ShowHitIndicator":
						ShowHitIndicator = (bool)entry.Value;
						break;
					case "OnlyShowAnalyzed":
						OnlyShowAnalyzed = (bool)entry.Value;
						break;
					case "ShowTestResult":
						ShowTestResult = (bool)entry.Value;
						break;
					case "UsePerforatorMargin":
						UsePerforatorMargin = (bool)entry.Value;
						break;
					// Absent when the writer held DEFAULT_PERFORATOR_MARGIN_MM. Since ReadXml
					// applies no defaults, the property then keeps its prior value, which for a
					// freshly constructed instance is that same default.
					case "PerforatorMarginMM":
						PerforatorMarginMM = (int)entry.Value;
						break;
					case "OneFilePerReading":
						OneFilePerReading = (bool)entry.Value;
						break;
					case "ShowBalance":
						ShowBalance = (bool)entry.Value;
						break;
					case "MoveBalanceDown":
						MoveBalanceDown = (bool)entry.Value;
						break;
					case "OptimizeImageSizes":
						OptimizeImageSizes = (bool)entry.Value;
						break;
					case "ShowReadingNo":
						ShowReadingNo = (bool)entry.Value;
						break;
					case "ShowMode":
						ShowMode = (bool)entry.Value;
						break;
					case "ShowDuration":
						ShowDuration = (bool)entry.Value;
						break;
					case "ShowDate":
						ShowDate = (bool)entry.Value;
						break;
					case "ShowTime":
						ShowTime = (bool)entry.Value;
						break;
					case "ShowMatrix":
						ShowMatrix = (bool)entry.Value;
						break;
				}
			}
		}

		/// <summary>
		/// Writes Name, the optional StorageId, DataFormat and the layout settings through the
		/// helper, under the same names ReadXml switches on. Languages, UserDataSelection and
		/// HitIndicatorType are not written, and ReadXml has no cases for them either.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			SingleReportXmlSerialHelper helper = new SingleReportXmlSerialHelper(writer);
			helper.AddValue("Name", Name);
			// StorageId is nullable, and an unset id produces no value. ReadXml then leaves
			// StorageId unchanged.
			if (StorageId.HasValue)
			{
				helper.AddValue("StorageId", StorageId.Value);
			}
			helper.AddValue("DataFormat", DataFormat);
			helper.AddValue("PageMargin", PageMargin);
			helper.AddValue("FontSizeTitle", FontSizeTitle);
			helper.AddValue("AlignmentCustomHeader", AlignmentCustomHeader);
			helper.AddValue("FontSizeHeader", FontSizeHeader);
			helper.AddValue("FontStyleBoldDeviceSerial", FontStyleBoldDeviceSerial);
			helper.AddValue("FontStyleBoldTitle", FontStyleBoldTitle);
			helper.AddValue("FontSizeGeneral", FontSizeGeneral);
			helper.AddValue("FontSizeFooter", FontSizeFooter);
			helper.AddValue("FontTitle", FontTitle);
			helper.AddValue("FontHeader", FontHeader);
			helper.AddValue("FontGeneral", FontGeneral);
			helper.AddValue("FontFooter", FontFooter);
			helper.AddValue("DeviceImageHeight", DeviceImageHeight);
			helper.AddValue("ShowDeviceSerial", ShowDeviceSerial);
			helper.AddValue("ShowCustomHeader", ShowCustomHeader);
			helper.AddValue("AddressAndLogoInSameLine", AddressAndLogoInSameLine);
			helper.AddValue("ShowPageNumber", ShowPageNumber);
			helper.AddValue("ShowDeviceImage", ShowDeviceImage);
			helper.AddValue("ShowUser", ShowUser);
			helper.AddValue("ShowAdditionalImage", ShowAdditionalImage);
			helper.AddValue("ShowLogo", ShowLogo);
			helper.AddValue("ShowPrintDate", ShowPrintDate);
			helper.AddValue("ShowEmptyUserData", ShowEmptyUserData);
			helper.AddValue("TextCustomHeader", TextCustomHeader);
			helper.AddValue("TextCustomFooter", TextCustomFooter);
			helper.AddValue("TextTitle", TextTitle);
			helper.AddValue("AdditionalImageData", AdditionalImageData);
			helper.AddValue("LogoImageData", LogoImageData);
			helper.AddValue("AdditionalImagePosition", AdditionalImagePosition);
			helper.AddValue("LogoPosition", LogoPosition);
			helper.AddValue("LogoZoom", LogoZoom);
			helper.AddValue("AdditionalImageZoom", AdditionalImageZoom);
			helper.AddValue("UseCustomElementSelection", UseCustomElementSelection);
			helper.AddValue("CustomElementSelection", CustomElementSelection);
			helper.AddValue("TestedElementsColored", TestedElementsColored);
			helper.AddValue("AlwaysShowTestedElements", AlwaysShowTestedElements);
			helper.AddValue("ShowTestedElementsFirst", ShowTestedElementsFirst);
			helper.AddValue("HideNonTestedElements", HideNonTestedElements);
			helper.AddValue("HideNonDetected", HideNonDetected);
			helper.AddValue("ElementOrder", ElementOrder);
			helper.AddValue("ShowDeviceMicroImages", ShowDeviceMicroImages);
			helper.AddValue("ShowDeviceMacroImages", ShowDeviceMacroImages);
			helper.AddValue("ShowFirstUserImageRight", ShowFirstUserImageRight);
			helper.AddValue("UserImagesHeight", UserImagesHeight);
			helper.AddValue("UserImagesMargin", UserImagesMargin);
			helper.AddValue("UseUserDataSelection", UseUserDataSelection);
			helper.AddValue("UserImagesMaxNumber", UserImagesMaxNumber);
			helper.AddValue("LimitUserImages", LimitUserImages);
			helper.AddValue("ShowUserImages", ShowUserImages);
			helper.AddValue("ShowUserImagesAboveResults", ShowUserImagesAboveResults);
			helper.AddValue("ShowMaterial", ShowMaterial);
			helper.AddValue("ShowSpecification", ShowSpecification);
			helper.AddValue("ShowHitIndicator", ShowHitIndicator);
			helper.AddValue("OnlyShowAnalyzed", OnlyShowAnalyzed);
			helper.AddValue("ShowTestResult", ShowTestResult);
			helper.AddValue("UsePerforatorMargin", UsePerforatorMargin);
			if (PerforatorMarginMM != DEFAULT_PERFORATOR_MARGIN_MM)
				helper.AddValue("PerforatorMarginMM", PerforatorMarginMM); // b/c of upward-incomatibility, write value to GSettings only if != 9
			helper.AddValue("OneFilePerReading", OneFilePerReading);
			helper.AddValue("ShowBalance", ShowBalance);
			helper.AddValue("MoveBalanceDown", MoveBalanceDown);
			helper.AddValue("OptimizeImageSizes", OptimizeImageSizes);
			helper.AddValue("ShowReadingNo", ShowReadingNo);
			helper.AddValue("ShowMode", ShowMode);
			helper.AddValue("ShowDuration", ShowDuration);
			helper.AddValue("ShowDate", ShowDate);
			helper.AddValue("ShowTime", ShowTime);
			helper.AddValue("ShowMatrix", ShowMatrix);
		}

		/// <summary>
		/// Serializes this instance with XmlSerializer into a StringWriter; for an IXmlSerializable
		/// type, XmlSerializer calls WriteXml. It then returns the holder that
		/// XmlObjectHolder.Create builds from the instance. The using block disposes the writer on
		/// every exit.
		/// </summary>
		public XmlObjectHolder XmlSerialize()
		{
			using (var writer = new StringWriter())
			{
				XmlSerializer serializer = new XmlSerializer(typeof(SingleReportSettings));
				serializer.Serialize(writer, this);
				return XmlObjectHolder.Create(this);
			}
		}

		/// <summary>
		/// Delegates to the copy constructor, so Copy inherits its rules: lists, arrays and the
		/// margin are duplicated, and the source's two lists must be non-null.
		/// </summary>
		public override ReportSettingsBase Copy()
		{
			return new SingleReportSettings(this);
		}

		/// <summary>
		/// The single source of defaults for all three constructors and SetDefaultValues. The name,
		/// header, footer and title texts come from resources in the given culture; everything else
		/// is fixed. Each call assigns new lists and a new array, so no two instances share default
		/// collections.
		/// </summary>
		protected void initDefaultValues(CultureInfo cultureInfo)
		{
			var localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
			Name = localizedResources.GetStringResource("reportName", cultureInfo);
			TextCustomHeader = localizedResources.GetStringResource("defaultHeader", cultureInfo);
			TextCustomFooter = localizedResources.GetStringResource("defaultFooter", cultureInfo);
			TextTitle = localizedResources.GetStringResource("defaultTitle", cultureInfo);

			// Sets the backing field directly to "PDF", the default output format that
			// SetDefaultValues also restores.
			this.dataFormat = "PDF";
			this.PageMargin = new Margin(30, 25);
			this.AlignmentCustomHeader = Alignment.Center;
			// The title size takes defaultFontSize (12), while the header size takes
			// defaultTitleFontSize (14). defaultTitleFontStileBold drives both FontStyleBoldTitle
			// and FontStyleBoldDeviceSerial.
			this.FontSizeTitle = defaultFontSize;
			this.FontStyleBoldTitle = defaultTitleFontStileBold;
			this.FontSizeHeader = defaultTitleFontSize;
			this.FontStyleBoldDeviceSerial = defaultTitleFontStileBold;
			this.FontSizeGeneral = defaultFontSize;
			this.FontSizeFooter = defaultFontSize;
			this.FontTitle = defaultFont;
			this.FontHeader = defaultFont;
			this.FontGeneral = defaultFont;
			this.FontFooter = defaultFont;
			this.DeviceImageHeight = 2.5;
			this.NumberOfDecimals = defaultNumberOfDecimals;
			this.ShowDeviceSerial = true;
			this.ShowCustomHeader = true;
			this.ShowPageNumber = true;
			this.AddressAndLogoInSameLine = false;
			this.ShowDeviceImage = true;
			this.ShowUser = true;
			this.ShowEmptyUserData = false;
			this.UseCustomElementSelection = false;
			this.HideNonDetected = true;
			// New empty lists, so the copy constructor's new List<T>(...) calls always get a
			// non-null source unless a caller later assigns null.
			this.CustomElementSelection = new List<Element>();
			this.TestedElementsColored = true;
			this.AlwaysShowTestedElements = true;
			this.ShowTestedElementsFirst = true;
			this.HideNonTestedElements = false;
			this.LogoPosition = Alignment.Left;
			this.LogoZoom = logoZoomDefault;
			this.AdditionalImagePosition = Alignment.Center;
			this.AdditionalImageZoom = additionalImageDefault;
			this.ElementOrder = ElementOrder.CONTENT;
			this.UserDataSelection = new List<string>();
			this.UseUserDataSelection = false;
			this.ShowDeviceMicroImages = true;
			this.ShowDeviceMacroImages = true;
			this.ShowFirstUserImageRight = false;
			this.UserImagesHeight = 34.0;
			this.UserImagesMargin = 2.5;
			this.UserImagesMaxNumber = 1;
			this.LimitUserImages = false;
			this.ShowUserImages = true;
			this.ShowUserImagesAboveResults = false;
			this.ShowMaterial = true;
			this.ShowSpecification = true;
			this.ShowHitIndicator = true;
			this.HitIndicatorType = ValueRangeIndicationTypes.THREE_COLOR_INDICATOR;
			this.OnlyShowAnalyzed = false;
			this.ShowTestResult = true;
			this.UsePerforatorMargin = false;
			// Equals the value GetObjectData and WriteXml skip writing, so an unwritten key reads
			// back as this number.
			this.PerforatorMarginMM = DEFAULT_PERFORATOR_MARGIN_MM;
			this.OneFilePerReading = false;
			// Example: culture de-DE gives Languages = { "de" }. On load, GetCultureInfo("de")
			// returns the neutral German culture, so the defaults are rebuilt in that language
			// rather than the regional culture first used.
			this.Languages = new[] {cultureInfo.TwoLetterISOLanguageName};
			this.ShowBalance = true;
			this.MoveBalanceDown = false;
			this.OptimizeImageSizes = true;
			this.ShowReadingNo = true;
			this.ShowMode = true;
			this.ShowDuration = true;
			this.ShowDate = true;
			this.ShowTime = true;
			this.ShowMatrix = true;
	}
	}
}
