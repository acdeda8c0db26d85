using Lanrilio.Elemental.Cobra.Automation.Targets;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Target settings view model for the <see cref="Automation.Targets.Target.None"/> target.
    /// </summary>
    public class NoneTargetSettingsViewModel : TargetSettingsViewModelBase
    {
        private Target.None target;

        /// <summary>
        /// Initialises a new instance of the <see cref="NoneTargetSettingsViewModel"/> class.
        /// </summary>
        public NoneTargetSettingsViewModel()
            : base()
        {
            target = new Target.None();
        }

        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TargetSettingsViewModelBase.Target"/>
        /// </summary>
        public override Automation.Targets.Target Target
        {
            get
            {
                return target;
            }
            set
            {
                // Only a None target replaces the current one. Any other target type, or null, is
                // silently ignored, so Target is never null.
                if (value is Target.None target)
                {
                    this.target = target;
                }
            }
        }
        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TargetSettingsViewModelBase.Description"/>
        /// </summary>
        public override string Description
        {
            get
            {
                // Read on every access, so the description follows the current language.
                return LocalizedResources.GetStringResource("NoneTarget");
            }
        }
        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TargetSettingsViewModelBase.Icon"/>
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return LocalizedResources.GetResource<ImageSource>("noneTargetImg");
            }
        }
        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TargetSettingsViewModelBase.IsLicensed"/>
        /// </summary>
        public override bool IsLicensed => true;
    }
}
