/*
 * Maps a fixed set of help keywords to local HTML pages in the HelpPages folder under the
 * application directory, and publishes the chosen file path through Url and OnUrlChanged. The file
 * name is the keyword's page path plus a language suffix plus ".html". On a language change the
 * suffix is recomputed and the last keyword is looked up again, so a shown page follows the
 * language when the file exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class ContextHelp
    {
        // Directory to load the help pages from
        const String HELP_PAGES_DIRECTORY = @"HelpPages";

        private Dictionary<String, String> helpPages;
        private readonly string basePath;
        private String url;
        // The current language
        private string languageSuffix;
        // The current help context
        private String helpKeyword;

        private LocalizedResources localizedResources;

        public event UrlChangedHandler OnUrlChanged;

        public ContextHelp()
        {
            basePath = AppDomain.CurrentDomain.BaseDirectory;
            localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            localizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

            setLanguageSuffix(LocalizationHelper.CurrentCultureInfo);

            helpPages = new Dictionary<String, String>();
            addLocalHelpPage("ReadingDetails", "Details");
            addLocalHelpPage("Reporting", "Reporting");
            addLocalHelpPage("MainWindow", "MainWindow");
            addLocalHelpPage("ReadingCards", "ReadingCards");
        }

        /// <summary>
        /// The setter raises OnUrlChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public String Url { get => url;
            set {
                url = value;
                OnUrlChanged?.Invoke(this,new UrlChangedEventArgs(url));
            }
        }

        /// <summary>
        /// Example: "Reporting" with suffix "DE" gives &lt;base&gt;\HelpPages\ReportingDE.html. An
        /// unknown keyword leaves filename empty, and File.Exists returns false for it. So does a
        /// missing file, and in both cases Url keeps its old value. The keyword is remembered even
        /// when unknown.
        /// </summary>
        public void GetHelpForKeyword(string keyword) {
            String filename = String.Empty;

            // Check if the keyword is known and asign a filename from it
            helpKeyword = keyword;
            if(helpPages.ContainsKey(helpKeyword))
            {
                filename = $"{helpPages[helpKeyword]}{languageSuffix}.html";                
            }
            // check if the referenced file exists and load it into the Browser
            if (File.Exists(filename))
            {
                Url = filename;
            }
        }

        private void setLanguageSuffix(CultureInfo ci)
        {
            // Only the exact names "en" and "de" match. Every other culture, including specific
            // ones such as "de-DE", falls back to "EN".
            switch (ci.Name)
            {
                case "en": languageSuffix = "EN"; break;
                case "de": languageSuffix = "DE"; break;
                default: languageSuffix = "EN"; break;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate keyword, so each keyword may be registered once.
        /// </summary>
        private void addLocalHelpPage(String keyword, String page) {
            helpPages.Add(
                keyword,
                Path.Combine(basePath, HELP_PAGES_DIRECTORY, $"{ page }")
            );
        }

        private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            setLanguageSuffix(e.CultureInfo);

            if (helpKeyword != null)
            {
                GetHelpForKeyword(helpKeyword);
            }
        }

    }

}
