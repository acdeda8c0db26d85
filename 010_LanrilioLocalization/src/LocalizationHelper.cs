/*
 * Holds the application-wide localization state: the active culture, a debug switch that shows
 * resource keys instead of text, and one LocalizedResources instance per resource type. Setting
 * CurrentCultureInfo to a different culture walks every cached instance, clearing its cache and
 * raising its LanguageChanged event; the debug switch is pushed to each instance the same way.
 * GetAvailableCultures separately finds which cultures have their own resources, either from a
 * cultures.config file or by probing every culture the system knows.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;

namespace Lanrilio.Localization
{
    public class LocalizationHelper
    {
        #region Fields
        /// <summary>
        /// Starts as null; the static constructor sets it before any other member can read it.
        /// </summary>
        private static CultureInfo currentCultureInfo;
        /// <summary>
        /// Keyed by the type passed to GetLocalizedResources&lt;T&gt;; entries are only ever added,
        /// so each type keeps one instance for the life of the process.
        /// </summary>
        private static Dictionary<Type, LocalizedResources> resources = new Dictionary<Type, LocalizedResources>();
        private static bool debugOutputResourceNames = false;
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="LocalizationHelper"/> class.
        /// </summary>
        static LocalizationHelper()
        {
            // Field initializers run before this body, so the resources dictionary already exists
            // when the setter walks it; comparing against the still-null field always differs, so
            // the assignment takes place.
            CurrentCultureInfo = CultureInfo.CurrentCulture;
        }
       
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the current culturer information.
        /// </summary>
        /// <value>
        /// The current culturer information.
        /// </value>
        public static CultureInfo CurrentCultureInfo
        {
            get
            {
                return currentCultureInfo;
            }
            set
            {
                // Assigning an equal culture does nothing and fires no events; a null value throws
                // here, because Equals is called on it.
                if (!value.Equals(currentCultureInfo))
                {
                    currentCultureInfo = value;
                    onLanguageChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the debug output occurance of resource names.
        /// </summary>
        /// <value>
        /// The debug output occurance of resource names.
        /// </value>
        public static bool DebugOutputResourceNames
        {
            get { return debugOutputResourceNames; }
            set
            {
                debugOutputResourceNames = value;
                // Each instance's setter raises its LanguageChanged event, so bound text refreshes
                // to show either keys or translations.
                foreach (var r in resources.Select(kvp => kvp.Value))
                {
                    r.DebugOutputResourceNames = value;
                }
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the available cultures.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <returns></returns>
        public static IEnumerable<CultureInfo> GetAvailableCultures(Type resource)
        {
            // This is a relative path, so it is resolved against the process's current working
            // directory.
            var cultureConfig = "cultures.config";
            var retVal = new List<CultureInfo>();
            ResourceManager rm = new ResourceManager(resource);

            if (File.Exists(cultureConfig))
            {
                using (var f = new FileStream(cultureConfig, FileMode.Open, FileAccess.Read))
                {
                    // Reads the CultureInfo elements nested in Cultures elements under the root,
                    // trimming each value.
                    foreach (string cultureName in
                                XElement.Load(f)
                                    .Elements("Cultures")
                                    .Elements("CultureInfo")
                                    .Select(r => r.Value.ToString().Trim()))
                    {
                        try
                        {
                            CultureInfo ci = new CultureInfo(cultureName);
                            // Because tryParents is false, a culture counts only if it has its own
                            // resource set, not one inherited from a parent culture; the invariant
                            // culture is always left out.
                            if (!ci.Equals(CultureInfo.InvariantCulture) && rm.GetResourceSet(ci, true, false) != null)
                            {
                                retVal.Add(ci);
                            }
                        }
                        catch (CultureNotFoundException e)
                        {
                            // An unknown culture name is logged and skipped, and the remaining
                            // entries are still processed.
                            logger.Warn(e, "Could not find the Resources of the registered culture '" + cultureName + "'!");
                        }
                    }
                }
            }
            else
            {
                foreach (CultureInfo ci in
                            CultureInfo.GetCultures(CultureTypes.AllCultures))
                {
                    try
                    {
                        if (!ci.Equals(CultureInfo.InvariantCulture) && rm.GetResourceSet(ci, true, false) != null)
                        {
                            retVal.Add(ci);
                        }
                    }
                    catch (CultureNotFoundException)
                    {
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the localized resources.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static LocalizedResources GetLocalizedResources<T>()
        {
            if (resources == null)
            {
                resources = new Dictionary<Type, LocalizedResources>();
            }
            // A new instance inherits the current debug switch, so it behaves like the instances
            // already cached.
            if (!resources.ContainsKey(typeof(T)))
            {
                LocalizedResources localizedResources = new LocalizedResources(typeof(T))
                {
                    DebugOutputResourceNames = DebugOutputResourceNames
                };
                resources.Add(typeof(T), localizedResources);
            }

            return resources[typeof(T)];
        }

        /// <summary>
        /// Adds the language changed handler.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="handler">The handler.</param>
        public static void AddLanguageChangedHandler<T>(
            EventHandler<LanguageChangedEventArgs> handler)
        {
            // Creates the instance for T if needed, so handlers can be registered before any
            // resource is read.
            LanguageChangedWeakEventManager.AddHandler(GetLocalizedResources<T>(), handler);
        }

        /// <summary>
        /// Removes the language changed handler.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="handler">The handler.</param>
        public static void RemoveLanguageChangedHandler<T>(
            EventHandler<LanguageChangedEventArgs> handler)
        {
            LanguageChangedWeakEventManager.RemoveHandler(GetLocalizedResources<T>(), handler);
        }

        /// <summary>
        /// Called when [language changed].
        /// </summary>
        private static void onLanguageChanged()
        {
            // ChangeLanguage uses the culture only for the event data; lookups read
            // CurrentCultureInfo, which is already updated at this point.
            foreach (var r in resources.Select(kvp => kvp.Value))
            {
                r.ChangeLanguage(CurrentCultureInfo);
            }
        }
        #endregion Methods
    }
}
