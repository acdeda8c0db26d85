/*
 * Wraps a value of any type as an MVVM Light view model that exposes a display name and a
 * localized description for it. It tells bindings to refresh both when the language changes. The
 * name comes from an enum suffix attribute, an INamed implementation, or the value itself, and is
 * then used as a resource key. Implicit conversions let plain and wrapped values be passed
 * interchangeably.
 */
using GalaSoft.MvvmLight;
using NLog;
using System;
using System.Reflection;

using Lanrilio.Elemental.Cobra.Common;
using ALLocalizationHelper = Lanrilio.Localization.LocalizationHelper;
using ALLocalizedResources = Lanrilio.Localization.LocalizedResources;
using ALLanguageChangedEventArgs = Lanrilio.Localization.LanguageChangedEventArgs;

namespace Lanrilio.Elemental.Report.TableReport
{
    // Simple class to make it easier to localize my items.
    public class ObjectLocalizingViewModel<T> : ViewModelBase
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger ();

        public ObjectLocalizingViewModel ( T value )
        {
            LocalizedResources = ALLocalizationHelper.GetLocalizedResources<Properties.Local> ();
            LocalizedResources.AddLanguageChangedHandler ( localizedResources_LanguageChanged );
            LocalizedResources.AddLanguageChangedHandler ( localizedResources_LanguageChanged );

            oValue = value;
        }

        public ALLocalizedResources LocalizedResources { get; }

        /// <summary>
        /// This is recomputed on each read by looking up the key from getName in the current
        /// language's resources.
        /// </summary>
        public string Description => LocalizedResources.GetStringResource ( getName () );

        protected T oValue;

        public T Value
        {
            get => oValue;
            set
            {
                // Description depends on the value, so it is raised together with Value.
                _ = Set ( "Value", ref oValue, value );
                RaisePropertyChanged ( "Description" );
            }
        }

        public string Name => getName ();

        public string BaseName => getBaseName ();

        /// <summary>
        /// An enum value gives its member name, a string gives itself, a Type gives its type name,
        /// and anything else gives its runtime type name. A null value fails at GetType.
        /// </summary>
        private string getBaseName ()
        {
            if ( oValue is Enum )
            {
                return Enum.GetName ( typeof ( T ), oValue );
            }

            if ( oValue is string )
            {
                return oValue.ToString ();
            }

            if ( oValue is Type )
            {
                return ( ( Type ) ( object ) oValue ).Name;
            }

            return oValue.GetType ().Name;
        }

        private string getName ()
        {
            // When the value's type carries EnumLocalizingSuffixAttribute, the key is the enum
            // member name followed by that attribute's suffix.
            if ( Attribute.IsDefined ( oValue.GetType (), typeof ( EnumLocalizingSuffixAttribute ) ) )
            {
                return Enum.GetName ( typeof ( T ), oValue ) +
                        ( ( EnumLocalizingSuffixAttribute ) Attribute.GetCustomAttribute ( oValue.GetType (), typeof ( EnumLocalizingSuffixAttribute ) ) )
                                .LocalizingSuffix;
            }

            if ( oValue is INamed )
            {
                return ( ( INamed ) ( object ) oValue ).Name;
            }

            return getBaseName ();
        }

        public static implicit operator ObjectLocalizingViewModel<T> ( T self ) => new ObjectLocalizingViewModel<T> ( self );

        public static implicit operator T ( ObjectLocalizingViewModel<T> self ) => self.Value;

        /// <summary>
        /// The wrapper compares equal to a raw T holding the same value. It compares equal to
        /// another wrapper by asking that wrapper to compare its own value against this one's.
        /// </summary>
        public override bool Equals ( object other ) => other is T
                ? oValue.Equals ( other )
                : other is ObjectLocalizingViewModel<T> ? other.Equals ( oValue ) : base.Equals ( other );

        public override int GetHashCode () => oValue.GetHashCode ();

        protected void localizedResources_LanguageChanged ( object sender, ALLanguageChangedEventArgs e )
        {
            RaisePropertyChanged ( "Description" );
            RaisePropertyChanged ( "Name" );
        }
    }
}
