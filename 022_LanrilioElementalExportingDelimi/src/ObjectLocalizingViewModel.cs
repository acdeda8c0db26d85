/*
 * Wraps any value for display with a localized Description whose resource key comes from the
 * value. For an enum marked with EnumLocalizingSuffixAttribute, the key is its name plus the
 * suffix; for an INamed value, it is the Name; otherwise it is the enum name, the string, the type
 * name or the runtime type name. Changing the value or the language raises property changes so
 * bindings refresh. Implicit conversions and value-based equality let the wrapper stand in for T
 * in lists and comparisons.
 */
using GalaSoft.MvvmLight;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Lanrilio.Localization;
using NLog;
using Lanrilio.Elemental.Cobra.Common;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
	public class ObjectLocalizingViewModel<T> : ViewModelBase
	{


		protected static Logger logger = LogManager.GetCurrentClassLogger();
		protected T oValue;

		public ObjectLocalizingViewModel(T value) :
			base()
		{
			LocalizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
			LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
			oValue = value;
		}

		public LocalizedResources LocalizedResources { get; }

		public string Description
		{
			get
			{
				return LocalizedResources.GetStringResource(getName());
			}
		}


		public T Value
		{
			get
			{
				return oValue;
			}

			set
			{
				// Description is raised as well, because its resource key depends on the value.
				this.Set<T>("Value", ref oValue, value, false);
				RaisePropertyChanged("Description");
			}
		}

		public string Name
		{
			get
			{
				return getName();
			}
		}

		public string BaseName
		{
			get
			{
				return getBaseName();
			}
		}

		private string getBaseName()
		{
			if (oValue is Enum)
			{
				// Enum.GetName uses typeof(T), so T must be the enum type itself; a T of object or
				// Enum would not resolve the name.
				return Enum.GetName(typeof(T), oValue);

			}
			else if (oValue is string)
			{
				return oValue.ToString();
			}
			else if (oValue is Type)
			{
				return ((Type)(object)oValue).Name;
			}
			else
			{
				// A null value throws here, since GetType is called on it.
				return oValue.GetType().Name;
			}
		}

		private string getName()
		{

			if (Attribute.IsDefined(oValue.GetType(), typeof(EnumLocalizingSuffixAttribute)))
			{
				// For example, a value Csv whose enum type has suffix Format gives the key
				// CsvFormat.
				return Enum.GetName(typeof(T), oValue) +
				((EnumLocalizingSuffixAttribute)Attribute.GetCustomAttribute(oValue.GetType(), typeof(EnumLocalizingSuffixAttribute))).LocalizingSuffix;
			}
			else if (oValue is INamed)
			{
				return ((INamed)(object)oValue).Name;
			}
			else
			{
				return getBaseName();

			}

		}

		public static implicit operator ObjectLocalizingViewModel<T>(T self)
		{
			return new ObjectLocalizingViewModel<T>(self);
		}

		public static implicit operator T(ObjectLocalizingViewModel<T> self)
		{
			return self.Value;
		}

		public override bool Equals(object other)
		{
			if (other is T)
			{
				return oValue.Equals(other);
			}
			else if (other is ObjectLocalizingViewModel<T>)
			{
				// Calls the other wrapper's Equals with our value, which then compares its own
				// value with it.
				return other.Equals(oValue);
			}
			else
			{
				return base.Equals(other);
			}
		}

		public override int GetHashCode()
		{
			// The hash comes from the wrapped value, matching Equals, so wrappers of equal values
			// land in the same hash bucket.
			return oValue.GetHashCode();
		}

		protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
		{
			RaisePropertyChanged("Description");
			RaisePropertyChanged("Name");
		}
	}
}
