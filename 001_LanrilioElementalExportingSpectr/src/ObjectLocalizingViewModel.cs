/*
 * Wraps a value of type T for data binding and gives it a localized display string. The text comes
 * from a base name: the enum member name, the string itself, a Type's name, or else the runtime
 * type name. That name is lowercased and used as a key into the Local resources. The constructor
 * subscribes to language changes so Description and Name refresh, and the implicit conversions and
 * value-based Equals let the wrapper stand in for T.
 */
using System;
using GalaSoft.MvvmLight;
using Lanrilio.Localization;
using NLog;
using Lanrilio.Elemental.Exporting.SpectrumExport.Properties;

namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    public class ObjectLocalizingViewModel<T>
        : ViewModelBase
    {
        #region Constructors
        public ObjectLocalizingViewModel(T value)
        {
            LocalizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
            oValue = value;
        }
        #endregion /Constructors

        #region Properties
        public LocalizedResources LocalizedResources { get; }

        public string Description { get { return getName(); } }

        public T Value
        {
            get { return oValue; }
            // Description depends on the value, so its change is raised after Set has stored the
            // new field.
            set { Set(nameof(Value), ref oValue, value); RaisePropertyChanged(nameof(Description)); }
        }

        public string Name { get { return getName(); } }

        public string BaseName { get { return getBaseName(); } }
        #endregion /Properties

        #region Support Functions
        string getBaseName()
        {
            // Enum, string and Type are checked before the general fallback; for example, an enum
            // member named Red yields "Red", which getName turns into the resource key "red".
            if (oValue is Enum)
                return Enum.GetName(typeof(T), oValue);
            else if (oValue is string)
                return oValue.ToString();
            else if (oValue is Type)
                return ((Type)(object)oValue).Name;
            else
                return oValue.GetType().Name;
        }

        string getName() { return LocalizedResources.GetStringResource(getBaseName().ToLower()); }
        #endregion /Support Functions

        #region Operator Overloading
        public static implicit operator ObjectLocalizingViewModel<T>(T self)
        {
            return new ObjectLocalizingViewModel<T>(self);
        }

        public static implicit operator T(ObjectLocalizingViewModel<T> self)
            => self.Value;

        public override bool Equals(object other)
        {
            if (other is T)
                return oValue.Equals(other);
            if (other is ObjectLocalizingViewModel<T>)
                return other.Equals(oValue);
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return oValue.GetHashCode();
        }
        #endregion /Operator Overloading

        #region Event Handlers
        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(Name));
        }
        #endregion /Event Handlers

        #region Member Variables
        protected T oValue;
        protected static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion /Member Variables
    }
}
