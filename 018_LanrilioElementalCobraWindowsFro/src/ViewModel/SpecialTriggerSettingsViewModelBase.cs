/*
 * Gives trigger settings view models one SpecialSettingsChanged event, which subclasses raise
 * through onSpecialSettingsChanged with empty EventArgs.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class SpecialTriggerSettingsViewModelBase : LocalViewModelBase
    {
        public event EventHandler SpecialSettingsChanged;
        protected void onSpecialSettingsChanged()
        {
            SpecialSettingsChanged?.Invoke(this, new EventArgs());
        }
    }
}
