using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Localization;
using System.Windows.Media;
using Target = Lanrilio.Elemental.Cobra.Automation.Targets.Target.CustomAction;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   /// <summary>
   /// Settings tile for a custom-action target. The resource keys it uses are the NamedPipe ones.
   /// </summary>
   public class CustomActionTargetSettingsViewModel : TargetSettingsViewModelBase
   {
      private Target target;

      /// <summary>
      /// The default constructor wraps a new, empty target.
      /// </summary>
      public CustomActionTargetSettingsViewModel() : this(new Target())
      {
      }

      public CustomActionTargetSettingsViewModel(Target target)
      {
         this.target = target;
      }

      /// <summary>
      /// Gets or sets the target that is associated with this settings tile.
      /// </summary>
      public override Automation.Targets.Target Target
      {
         get
         {
            return this.target;
         }
         set
         {
            // Values of any other target type are ignored, and no change notification is raised on
            // a swap.
            if (value is Target namedPipeTarget)
            {
               this.target = namedPipeTarget;
            }
         }
      }

      /// <summary>
      /// Gets the description of the target.
      /// </summary>
      public override string Description
      {
         get
         {
            return this.LocalizedResources.GetStringResource("NamedPipeTarget");
         }
      }

      /// <summary>
      /// Gets the icon of the target.
      /// </summary>
      public override ImageSource Icon
      {
         get
         {
            return this.LocalizedResources.GetResource<ImageSource>("namedPipeTargetImg");
         }
      }

      /// <summary>
      /// Gets a value which indicates whether this object is lisenced to use with the current license.
      /// </summary>
      public override bool IsLicensed
      {
         get
         {
            return true; // NamedPipe is allways available.
         }
      }
   }
}
