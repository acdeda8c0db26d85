/*
 * Sets the shape of a target settings view model: subclasses supply the target, its description,
 * icon and license check, and call onTargetSettingsChanged after edits. The base refreshes
 * Description and Icon on a language change, because subclasses look both up in localized
 * resources.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using System;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public abstract class TargetSettingsViewModelBase : LocalViewModelBase
    {
        public event EventHandler TargetSettingsChanged;

        #region abstract

        public abstract Automation.Targets.Target Target { get; set; }

        public abstract string Description { get; }

        public abstract ImageSource Icon { get; }

        public abstract bool IsLicensed { get; }

        #endregion abstract

        public TargetSettingsViewModelBase()
        {
            LocalizedResources.AddLanguageChangedHandler(languageChanged);
        }

        private void languageChanged(object sender, Localization.LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(Icon));
        }

        /// <summary>
        /// Reads through Target on every get, so it throws while a subclass's Target is null.
        /// </summary>
        public TargetTypes TargetType { get { return Target.TargetType; } }

        protected void onTargetSettingsChanged()
        {
            TargetSettingsChanged?.Invoke(this, new EventArgs());
        }
    }
}
