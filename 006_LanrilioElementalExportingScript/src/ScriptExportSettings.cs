using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Elemental.Exporting.ScriptExport.Properties;
using Lanrilio.Extentions;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// Implementation of <see cref="ExportSettingsBase"/> representing settings for generating a script
    /// </summary>
    [Serializable()]
    public class ScriptExportSettings : ExportSettingsBase, ISerializable
    {
        /// <summary>
        /// The name of the script export result
        /// </summary>
        protected const string name = "scriptExport";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptExportSettings" /> class.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        public ScriptExportSettings(CultureInfo cultureInfo) : base(name)
        {
            // The same routine is reused by SetDefaultValues, so a new instance and a reset start
            // from identical values.
            initializeDefaultValues(cultureInfo);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptExportSettings" /> class.
        /// </summary>
        /// <param name="info">The serialization information provided that can initialize this instance.</param>
        /// <param name="context">The streaming context.</param>
        public ScriptExportSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Entries are read by name in any order and unknown names are ignored, so stored
            // settings that lack a field keep the property's default.
            SerializationInfoEnumerator serializationInfoEnumerator = info.GetEnumerator();
            while (serializationInfoEnumerator.MoveNext())
            {
                SerializationEntry serializationEntry = serializationInfoEnumerator.Current;
                switch (serializationEntry.Name)
                {
                    case "ReadingScript":
                        // A missing script entry leaves the property null rather than the default
                        // template.
                        ReadingScript = (string)serializationEntry.Value;
                        break;
                    case "UserDataScript":
                        UserDataScript = (string)serializationEntry.Value;
                        break;
                    case "ResultScript":
                        ResultScript = (string)serializationEntry.Value;
                        break;
                    // The casts assume the stored types; an entry of another type throws and stops
                    // deserialization.
                    case "UseResultScript":
                        UseResultScript = (bool)serializationEntry.Value;
                        break;
                    case "UseUserDataScript":
                        UseUserDataScript = (bool)serializationEntry.Value;
                        break;
                    case "UseReadingScript":
                        UseReadingScript = (bool)serializationEntry.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptExportSettings" /> class.
        /// </summary>
        /// <param name="original">The original to copy the values from.</param>
        public ScriptExportSettings(ScriptExportSettings original) : base(name)
        {
            // Name is set from the original after the base constructor, so the copy keeps a
            // renamed export.
            Name = original.Name;
            DataFormat = original.DataFormat;
            ReadingScript = original.ReadingScript;
            UserDataScript = original.UserDataScript;
            ResultScript = original.ResultScript;
            UseReadingScript = original.UseReadingScript;
            UseUserDataScript = original.UseUserDataScript;
            UseResultScript = original.UseResultScript;
            // Each data setting is copied, so editing the copy's list never changes the original;
            // a null list here throws.
            ExportDataSettings = original.ExportDataSettings.Select(setting => setting.Copy()).ToList();
        }

        /// <summary>
        /// Gets the user data script.
        /// </summary>
        /// <value>
        /// The user data script.
        /// </value>
        public string UserDataScript { get; set; }

        /// <summary>
        /// Gets the reading script.
        /// </summary>
        /// <value>
        /// The reading script.
        /// </value>
        public string ReadingScript { get; set; }

        /// <summary>
        /// Gets the result script.
        /// </summary>
        /// <value>
        /// The result script.
        /// </value>
        public string ResultScript { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use user data script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use user data script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseUserDataScript { get; set; }
        /// <summary>
        /// Gets a value indicating whether [use reading script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use reading script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseReadingScript { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [use result script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use result script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseResultScript { get; set; }

        /// <summary>
        /// Copies the instance and it's properties.
        /// </summary>
        /// <returns>An independent clone of this instance and it's properties.</returns>
        public override ExportSettingsBase Copy()
        {
            // Returns an independent copy built by the copy constructor.
            return new ScriptExportSettings(this);
        }

        /// <summary>
        /// Gets the localized name of the type.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>The localized name of this type.</returns>
        public override string GetLocalizedTypeName(CultureInfo cultureInfo)
        {
            // Looked up each time, so the name follows the given culture.
            return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("exportName", cultureInfo);
        }

        /// <summary>
        /// Sets the default values of this instance.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        public override void SetDefaultValues(CultureInfo cultureInfo)
        {
            initializeDefaultValues(cultureInfo);
        }

        /// <summary>
        /// Gets all available input data that can be exported based on the given license of the user.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>
        /// A list of all of the export data settings which are available for export based on the users license.
        /// </returns>
        public override System.Collections.Generic.List<CommonExportSettings.ExportDataSetting> GetAllDefaultExportDataSettings(CultureInfo cultureInfo)
        {
            LocalizedResources localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            System.Collections.Generic.List<ExportDataSetting> settings = new System.Collections.Generic.List<ExportDataSetting>()
            {
                ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.SERIAL_NUMBER, localizedResources.GetStringResource("serialNumber", cultureInfo)),
            };
            // Device name is offered only with a professional license; the serial number is always
            // offered.
            if (LicensingHelper.HasProfessionalLicense)
            {
                settings.Add(ExportDataSetting.GetExportDataSetting(ExportDataSettingIds.DEVICE_NAME, localizedResources.GetStringResource("deviceName", cultureInfo)));
            }
            // This adds nothing to the list.
            settings.AddRange(new ExportDataSetting[] { });
            return settings;
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data goes first; the names added here must match the cases in the
            // deserializing constructor.
            base.GetObjectData(info, context);
            info.AddValue("ReadingScript", ReadingScript);
            info.AddValue("UserDataScript", UserDataScript);
            info.AddValue("ResultScript", ResultScript);
            info.AddValue("UseReadingScript", UseReadingScript);
            info.AddValue("UseUserDataScript", UseUserDataScript);
            info.AddValue("UseResultScript", UseResultScript);
        }


        /// <summary>
        /// Initialiazes the default values.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected void initializeDefaultValues(CultureInfo cultureInfo)
        {
            LocalizedResources localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            // Unlike GetLocalizedTypeName, the name uses the current culture and ignores the given
            // one.
            Name = localizedResources.GetStringResource("exportName");
            DataFormat = "TXT";
            // Each template starts as an empty insert statement the user fills with tokens; all
            // three are switched on below.
            ReadingScript = "INSERT INTO my_custom_measurement_table\n()\nVALUES\n();";
            UserDataScript = "INSERT INTO my_custom_data_table\n()\nVALUES\n();";
            ResultScript = "INSERT INTO my_custom_results_table\n()\nVALUES\n();";
            UseUserDataScript = true;
            UseResultScript = true;
            UseReadingScript = true;
            // Starts empty: no column list is used, the templates alone decide the output.
            ExportDataSettings = new System.Collections.Generic.List<ExportDataSetting>();

        }


        /// <summary>
        /// Tells the base class this export has no common settings, since the templates replace
        /// them.
        /// </summary>
        protected override bool hasCommonSettings()
        {
            return false;
        }
    }
}
