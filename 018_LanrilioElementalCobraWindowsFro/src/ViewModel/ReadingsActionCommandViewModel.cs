/*
 * View model for one readings action entry, whose localized description and icon are worked out
 * from ActionType and Name on every read instead of being stored. Update and a language change
 * announce those derived properties again so that bound controls refresh.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   /// <summary>
   /// ViewModel for a ReadingsAction.
   /// </summary>
   public class ReadingsActionCommandViewModel : LocalViewModelBase
   {
      private string name;

      public ReadingsActionCommandViewModel(string name, ReadingsActionType actionType, object uniqueIdentifyer)
      {
         this.Name = name;
         this.ActionType = actionType;
         this.UniqueIdentifyer = uniqueIdentifyer;
         // Adds a second language handler next to the one the base constructor registers, so
         // Description and Icon are refreshed and not only LocalizedResources.
         this.LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);
      }

      public object UniqueIdentifyer { get; set; }

      /// <summary>
      /// Gets or sets the name of the RedingsAction.
      /// </summary>
      public string Name
      {
         get
         {
            return this.name;
         }
         set
         {
            // MvvmLight's Set raises PropertyChanged only when the value actually changes.
            this.Set(nameof(Name), ref this.name, value);
         }
      }

      /// <summary>
      /// Gets a full description of the RedingsAction.
      /// </summary>
      public string Description
      {
         get
         {
            return this.getDescription();
         }
      }

      /// <summary>
      /// Gets or sets the type of the RedingsAction.
      /// </summary>
      public ReadingsActionType ActionType { get; set; }

      public ImageSource Icon
      {
         get
         {
            return this.getIcon();
         }
      }

      public void Update(string name)
      {
         this.Name = name;
         // Description embeds Name, so it has to be announced explicitly; Icon does not depend on
         // Name.
         this.RaisePropertyChanged(nameof(this.Description));
      }

      protected string getDescription()
      {
         // EXPORT_TABLE and EXPORT_DATA share one text, and DO_NOTHING ignores Name; any other
         // value, including undefined ones, falls through to the unknown-action text with the
         // name.
         switch (this.ActionType)
         {
            case ReadingsActionType.GENERATE_REPORT: return this.LocalizedResources.GetStringResource("createReportsWithName", this.Name);
            case ReadingsActionType.EXPORT_TABLE:
            case ReadingsActionType.EXPORT_DATA: return this.LocalizedResources.GetStringResource("exportDataWithName", this.Name);
            case ReadingsActionType.DO_NOTHING: return this.LocalizedResources.GetStringResource("selectAction");
            default: return this.LocalizedResources.GetStringResource("unknownActionWithName", this.Name);
         }
      }

      protected ImageSource getIcon()
      {
         // DO_NOTHING has no case of its own and, like unknown values, gets the none image.
         switch (this.ActionType)
         {
            case ReadingsActionType.GENERATE_REPORT: return this.LocalizedResources.GetResource<ImageSource>("documentImg");
            case ReadingsActionType.EXPORT_TABLE:
            case ReadingsActionType.EXPORT_DATA: return this.LocalizedResources.GetResource<ImageSource>("exportingImg");
            default: return this.LocalizedResources.GetResource<ImageSource>("noneTargetImg");
         }
      }

      protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
      {
         // Goes through checkRaisePropertyChanged, so it respects the notification gate of the
         // base class.
         this.checkRaisePropertyChanged(nameof(this.Description), nameof(this.Icon));
      }
   }
}
