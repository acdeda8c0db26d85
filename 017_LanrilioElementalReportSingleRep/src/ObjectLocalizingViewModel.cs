/*
 * Wraps a value for display and exposes a Description read from the Local resources under a key
 * derived from the value. Description and Name notifications are raised when the language changes,
 * and Description also on every Value assignment. getName builds the key from an enum
 * localizing-suffix attribute, an INamed name, or getBaseName's fallback. Implicit conversions and
 * Equals let the wrapper stand in for the raw value.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using NLog;
using System;
using System.Reflection;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public class ObjectLocalizingViewModel<T> : ViewModelBase
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        protected T oValue;

        public ObjectLocalizingViewModel(T value)
        {
            LocalizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
            oValue = value;
        }

        
        public LocalizedResources LocalizedResources { get; private set; }

        
        /// <summary>
        /// Looked up again on every get, so it follows the current language and value.
        /// </summary>
        public string Description { get { return LocalizedResources.GetStringResource(getName()); } }

        public T Value
        {
            get { return oValue; }
            set
            {
                // Set raises the Value notification only when the value changes, while Description
                // is raised on every assignment.
                Set("Value", ref oValue, value);
                RaisePropertyChanged("Description");
            }
        }

        public string Name => getName();
        public string BaseName => getBaseName();

        /// <summary>
        /// Falls back to the enum member name, the string itself, a Type's Name, or otherwise the
        /// runtime type name. For example, the string "Grid" gives "Grid" and a List&lt;int&gt;
        /// gives "List`1".
        /// </summary>
        private string getBaseName()
        {
            if (oValue is Enum)
                return Enum.GetName(typeof(T), oValue);
            else if (oValue is string)
                return oValue.ToString();
            else if (oValue is Type)
                return ((Type)(object)oValue).Name;
            else
                return oValue.GetType().Name;
        }

        private string getName()
        {
            // With the attribute present, the key is the member name plus the suffix, so Red with
            // suffix "Color" gives "RedColor".
            if (Attribute.IsDefined(oValue.GetType(), typeof(EnumLocalizingSuffixAttribute)))
            {
                return Enum.GetName(typeof(T), oValue) +
                        ((EnumLocalizingSuffixAttribute)Attribute.GetCustomAttribute(oValue.GetType(), typeof(EnumLocalizingSuffixAttribute))).LocalizingSuffix;
            } 
            else if (oValue is INamed)
            {
                return ((INamed)(object)oValue).Name;
            } 

            return getBaseName();
        }

        public static implicit operator ObjectLocalizingViewModel<T>(T self) => new ObjectLocalizingViewModel<T>(self);
        public static implicit operator T(ObjectLocalizingViewModel<T> self) => self.Value;

        /// <summary>
        /// Equal to a raw T holding an equal value, and to another wrapper by passing this value to
        /// that wrapper's Equals, which lands in its first branch.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is T)
                return oValue.Equals((T)other);
            else if (other is ObjectLocalizingViewModel<T>)
                return other.Equals(oValue);
            else
                return base.Equals(other);
        }

        /// <summary>
        /// Uses the wrapped value's hash, so a wrapper hashes the same as its raw value.
        /// </summary>
        public override int GetHashCode() => oValue.GetHashCode();

        /// <summary>
        /// Raises Description and Name so bound views read them again after a language switch.
        /// </summary>
        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {

            RaisePropertyChanged("Description");
            RaisePropertyChanged("Name");
        }

    }
}
