/*
 * Wraps a ResourceManager for one resource type and serves strings, images and other objects,
 * caching values by name under a reader-writer lock. A lookup without an explicit culture checks
 * the cache first; otherwise it loads from the ResourceManager with
 * LocalizationHelper.CurrentCultureInfo and stores the result. A lookup with an explicit culture
 * reads straight from the ResourceManager and stores nothing. ChangeLanguage empties the cache and
 * raises LanguageChanged, which LanguageChangedWeakEventManager forwards to weakly held
 * subscribers, and when the debug switch is on, string lookups return the key itself.
 */
using Lanrilio.Extentions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NLog;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using Win32Image = System.Drawing.Image;

namespace Lanrilio.Localization
{
    public class LocalizedResources
    {
        #region Fields
        private ResourceManager resourceManager;
        /// <summary>
        /// Maps resource names to values loaded for the current culture; ChangeLanguage clears it,
        /// and all access goes through resourceCacheLock.
        /// </summary>
        private Dictionary<string, object> resourceCache;
        private ReaderWriterLockSlim resourceCacheLock;
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static: one value is shared by all instances, so setting DebugOutputResourceNames on any
        /// instance switches every one.
        /// </summary>
        private static bool debugOutputResourceNames = false;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedResources"/> class.
        /// </summary>
        /// <param name="resource">The resource.</param>
        internal LocalizedResources(Type resource)
        {
            if (resource != null)
            {
                resourceManager = new ResourceManager(resource);
            }
            resourceCache = new Dictionary<string, object>();
            resourceCacheLock = new ReaderWriterLockSlim();
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Occurs when [language changed].
        /// </summary>
        internal event LanguageChangedHandler LanguageChanged;
        #endregion Events

        #region Properties

        /// <summary>
        /// Gets or sets the debug output resource names.
        /// </summary>
        /// <value>
        /// The debug output resource names.
        /// </value>
        public bool DebugOutputResourceNames
        {
            get
            {
                return debugOutputResourceNames;
            }
            set
            {
                debugOutputResourceNames = value;
                // Raising LanguageChanged with the current culture makes bound text re-read, so
                // the display switches between keys and translations.
                LanguageChanged?.Invoke(this, new LanguageChangedEventArgs(LocalizationHelper.CurrentCultureInfo));
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the resource.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">The name.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns></returns>
        public T GetResource<T>(string name, CultureInfo cultureInfo = null)
        {
            // In debug mode a string request returns the key itself, for example "MenuFile",
            // instead of the translation.
            if (typeof(T) == typeof(string) && debugOutputResourceNames)
            {
                return (T)Convert.ChangeType(name, typeof(T));
            }

            dynamic storedValue = null;
            // If the read action does not run, storedValue stays null and the value is loaded
            // again below.
            resourceCacheLock.TryReadLockOnce(() => 
            {
                // A missing key yields a default pair whose Value is null, as does a cached null,
                // and both fall through to a fresh load.
                storedValue = resourceCache.FirstOrDefault(item => item.Key.Equals(name)).Value;
            }, () => 
            {
                logger.Error("Unable to enter lock to get cached value.");
            });

            // The cache holds current-culture values only, so an explicit culture always bypasses
            // it.
            if (storedValue != null && cultureInfo == null)
            {
                return (T)storedValue;
            }
            else
            {

                // The type is matched by its full name, so this check needs no reference to the
                // ImageSource type; every other type comes from the resource file.
                if (typeof(T).FullName == "System.Windows.Media.ImageSource")
                {
                    return (T)getImageSourceObjectFromResource(name, cultureInfo);
                }
                else
                {
                    return getResourceFromResourceFile<T>(name, cultureInfo);
                }
            }
        }

        /// <summary>
        /// Gets the string resource.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public string GetStringResource(
            string name,
            params string[] args)
        {
            // A null key gives an empty string, and in debug mode the key is returned without
            // formatting.
            if (name == null)
            {
                return string.Empty;
            }

            if (debugOutputResourceNames)
            {
                return name;
            }
            try
            {
                // With arguments the resource is a format string, so "{0} files" with "5" gives "5
                // files"; without arguments the placeholders are stripped, giving " files". A
                // mismatch such as "{1}" with one argument throws FormatException, which is logged
                // and yields an empty string.
                if (args != null && args.Any())
                {
                    return
                        string.Format(
                            GetResource<string>(name),
                            args);
                }
                else
                {
                    return removeFormatTokens(GetResource<string>(name));
                }
            }
            catch (Exception e)
            {
                logger.Error(e, string.Format("Exception in {0}", MethodBase.GetCurrentMethod()));

            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the string resource.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="resourceOrigin">The resource origin.</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public string GetStringResource(
            string name,
            CultureInfo resourceOrigin,
            params string[] args)
        {
            // Works like the overload above but reads from resourceOrigin, which skips the cache
            // and stores nothing; a null resourceOrigin behaves exactly like that overload.
            if (name == null)
            {
                return string.Empty;
            }

            if (debugOutputResourceNames)
            {
                return name;
            }
            try
            {
                if (args != null && args.Any())
                {
                    return
                        string.Format(
                            GetResource<string>(
                                name,
                                resourceOrigin),
                            args);
                }
                else
                {
                    return removeFormatTokens(GetResource<string>(name, resourceOrigin));
                }
            }
            catch (Exception e)
            {
                logger.Error(e, string.Format("Exception in {0}", MethodBase.GetCurrentMethod()));

            }
            return string.Empty;
        }

        /// <summary>
        /// Changes the language of current ResourceManager object.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        public void ChangeLanguage(CultureInfo cultureInfo)
        {
            // The cache is cleared before the event is raised, so handlers that re-read resources
            // load them in the new culture instead of getting stale cached values.
            resourceCacheLock.TryWriteLockOnce(() => 
            { 
                resourceCache.Clear(); 
            }, () => 
            {
                logger.Error("Unable to enter lock to get cached value.");
            });
            // cultureInfo only fills the event data; later lookups use
            // LocalizationHelper.CurrentCultureInfo, so calling this directly with another culture
            // does not change what gets loaded.
            LanguageChanged?.Invoke(this, new LanguageChangedEventArgs(cultureInfo));
        }

        /// <summary>
        /// Creates the localization formatter.
        /// </summary>
        /// <param name="cultures">The cultures.</param>
        /// <returns></returns>
        public LocalizationFormatter CreateLocalizationFormatter(CultureInfo[] cultures)
        {
            return new LocalizationFormatter(cultures, this);
        }

        /// <summary>
        /// Adds the language changed handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void AddLanguageChangedHandler(
            EventHandler<LanguageChangedEventArgs> handler)
        {
            // Registration is weak: the handler does not keep its target alive, and the manager
            // subscribes to LanguageChanged only while this source has handlers.
            LanguageChangedWeakEventManager.AddHandler(this, handler);
        }

        /// <summary>
        /// Removes the language changed handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RemoveLanguageChangedHandler(
            EventHandler<LanguageChangedEventArgs> handler)
        {
            LanguageChangedWeakEventManager.RemoveHandler(this, handler);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Produces text such as "Base.Name[3]", where the number is the cache size; "NULL"
            // appears if the read action does not run.
            int? count = null;
            resourceCacheLock.TryReadLockOnce(() =>
            {
                count = resourceCache.Count;
            }, () =>
            {
                logger.Error("Unable to enter lock to get cache size.");
            });
            return resourceManager.BaseName + "[" + (count?.ToString() ?? "NULL") + "]";
        }

        /// <summary>
        /// Gets the resource from resource file.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">The name.</param>
        /// <param name="resourceOrigin">The resource origin.</param>
        /// <returns></returns>
        private T getResourceFromResourceFile<T>(string name, CultureInfo resourceOrigin = null)
        {
            // An explicit culture reads directly from the ResourceManager and leaves the cache
            // untouched.
            if (resourceOrigin != null)
            {
                return (T)resourceManager.GetObject(name, resourceOrigin);
            }

            (bool foundInCache, T fromCache) = (false, default(T));

            // If the read action does not run, foundInCache stays false and the value is loaded as
            // a cache miss.
            resourceCacheLock.TryReadLockOnce(() =>
            {
                if (resourceCache.ContainsKey(name))
                {
                    (foundInCache, fromCache) = (true, ((T)resourceCache[name]));
                }
            }, null);

            // if only read one value which we need, there is no reason to load and cache all, right?
            if (foundInCache)
            {
                return fromCache;
            }

            // ResourceManager falls back through parent cultures to the neutral resources, so the
            // value may come from a less specific culture; a missing name yields null.
            T value = (T)resourceManager.GetObject(name, LocalizationHelper.CurrentCultureInfo);
            resourceCacheLock.TryWriteLockOnce(() => 
            {
                resourceCache.Add(name, value);
            }, () => 
            {
                logger.Error("Unable to enter lock to add item.");
            });

            return (T)resourceManager.GetObject(name, LocalizationHelper.CurrentCultureInfo);
        }

        // Kept apart so that string lookups never load WPF's PresentationCore (absent under Mono).
        private object getImageSourceObjectFromResource(string name, CultureInfo culture) => getImageSourceFromResource(name, culture);

        /// <summary>
        /// Gets the image source from resource.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="resourceOrigin">The resource origin.</param>
        /// <returns></returns>
        private ImageSource getImageSourceFromResource(
            string name,
            CultureInfo resourceOrigin = null)
        {
            var culture = resourceOrigin ?? LocalizationHelper.CurrentCultureInfo;
            // The resource must be a System.Drawing image or the cast throws; the image converter
            // catches that exception and shows its placeholder.
            var orgImage = (Image)resourceManager.GetObject(name, culture);

            using (var memory = new MemoryStream())
            {
                // The GDI+ image is re-encoded as PNG into memory so WPF can decode it into a
                // BitmapImage.
                orgImage.Save(memory, ImageFormat.Png);
                var imageSource = new BitmapImage();
                imageSource.BeginInit();
                // Save leaves the stream positioned at its end, so without rewinding the decoder
                // would read nothing.
                memory.Seek(0, SeekOrigin.Begin);
                // OnLoad decodes the whole stream during EndInit, so the bitmap stays valid after
                // the using block disposes the stream.
                imageSource.CacheOption = BitmapCacheOption.OnLoad;
                imageSource.StreamSource = memory;
                imageSource.EndInit();

                // Only current-culture images are cached, the same rule that applies to other
                // resource types.
                if (resourceOrigin == null)
                {
                    resourceCacheLock.TryWriteLockOnce(() => 
                    {
                        resourceCache.Add(name, imageSource);
                    }, () =>
                    {
                        logger.Error("Unable to enter lock to add item.");
                    });

                }
                return imageSource;
            }
        }

        /// <summary>
        /// Removes the format tokens.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private string removeFormatTokens(string input)
        {
            if (input == null)
            {
                return null;
            }
            var result = string.Copy(input);
            // Each pass strips the span from the first "{" to the next "}" after it, so
            // "a{0}b{1}c" becomes "abc". A "{" with no later "}" ends the loop and is kept, so
            // "a{b" is returned unchanged; for "{{x}}" one pass removes "{{x}" and leaves "}".
            while (result.Contains("{") && result.IndexOf("}", result.IndexOf("{")) >= 0)
            {
                result =
                    result.Substring(
                        0,
                        result.IndexOf("{")) +
                        result.Substring(
                            result.IndexOf("}", result.IndexOf("{")) + 1);
            }
            return result;
        }
        #endregion Methods
    }
}
