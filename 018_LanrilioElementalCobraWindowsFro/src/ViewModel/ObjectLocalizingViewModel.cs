using System;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using Lanrilio.Elemental.Cobra.Common;
using System.Reflection;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   /// <summary>
   /// Wraps a value such as an enum, string, Type or INamed so it can be shown with a localized
   /// description that follows language changes.
   /// </summary>
   public class ObjectLocalizingViewModel<T> : ViewModelBase
   {
      protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
      protected T oValue;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="value">Enum-value to encapsulate.</param>
      public ObjectLocalizingViewModel(T value)
      {
         this.LocalizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
         this.LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);

         this.oValue = value;
      }

      /// <summary>
      /// Localized resources.
      /// </summary>
      public LocalizedResources LocalizedResources { get; }

      /// <summary>
      /// Returns the localized description of this enum.
      /// </summary>
      public string Description
      {
         get
         {
            // The resource key comes from getName, so it carries any localizing suffix.
            return this.LocalizedResources.GetStringResource(this.getName());
         }
      }

      public T Value
      {
         get
         {
            return this.oValue;
         }
         set
         {
            this.Set(nameof(this.Value), ref this.oValue, value);
            // Description is raised even when Set found the value unchanged.
            this.RaisePropertyChanged(nameof(this.Description));
         }
      }

      public string Name
      {
         get
         {
            return this.getName();
         }
      }

      public string BaseName
      {
         get
         {
            return this.getBaseName();
         }
      }

      #region private methods

      /// <summary>
      /// Enums give their member name, strings themselves, Types their type name, and anything else
      /// its runtime type name. A null value throws in the last branch.
      /// </summary>
      private string getBaseName()
      {
         if (this.oValue is Enum)
         {
            return Enum.GetName(typeof(T), this.oValue);
         }
         else if (this.oValue is string)
         {
            return this.oValue.ToString();
         }
         else if (this.oValue is Type)
         {
            return (this.oValue as Type).Name;
         }
         else
         {
            return this.oValue.GetType().Name;
         }
      }

      private string getName()
      {
         // When the value's type has EnumLocalizingSuffixAttribute, the suffix is appended to the
         // enum name; for example, member Red with suffix "Color" gives "RedColor".
         if (Attribute.IsDefined(this.oValue.GetType(), typeof(EnumLocalizingSuffixAttribute)))
         {
            return Enum.GetName(typeof(T), this.oValue) + ((EnumLocalizingSuffixAttribute)Attribute.GetCustomAttribute(this.oValue.GetType(), typeof(EnumLocalizingSuffixAttribute))).LocalizingSuffix;
         }
         else if (this.oValue is INamed name)
         {
            return name.Name;
         }
         else
         {
            return this.getBaseName();
         }
      }

      #endregion

      /// <summary>
      /// Creates a ObjectLocalizingViewModel from the given value.
      /// </summary>
      /// <param name="self">Value to encapsulate.</param>
      public static implicit operator ObjectLocalizingViewModel<T>(T self) { return new ObjectLocalizingViewModel<T>(self); }

      /// <summary>
      /// Returns the enum value of the given ObjectLocalizingViewModel.
      /// </summary>
      /// <param name="self">ObjectLocalizingViewModel to return value for.</param>
      public static implicit operator T(ObjectLocalizingViewModel<T> self) { return self.Value; }

      /// <summary>
      /// Compares the specified object ot the Value of this object.
      /// </summary>
      /// <param name="other">Other object.</param>
      /// <returns>true, if the specified object or the value of this object are equal. otherwisle false.</returns>
      public override bool Equals(object other)
      {
         if (other is T)
         {
            // A raw T compares through the wrapped value's own Equals.
            return this.oValue.Equals(other);
         }
         else if (other is ObjectLocalizingViewModel<T> obj)
         {
            // For another wrapper, the check runs as other.Equals(this.oValue), which reaches the
            // T branch on that wrapper, so two wrappers are equal when their values are.
            return other.Equals(this.oValue);
         }
         return base.Equals(other);
      }

      /// <summary>
      /// Returns the hash code of the Value-object.
      /// </summary>
      /// <returns></returns>
      public override int GetHashCode()
      {
         // The hash follows the wrapped value, so it fits with the Equals override. A null value
         // throws here.
         return this.oValue.GetHashCode();
      }

      #region event handler

      /// <summary>
      /// Fires if an other language was selected. Raises PropertyChanged of the Description property.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
      {
         this.RaisePropertyChanged(nameof(Description));
         this.RaisePropertyChanged(nameof(Name));
      }
      #endregion
   }
}
