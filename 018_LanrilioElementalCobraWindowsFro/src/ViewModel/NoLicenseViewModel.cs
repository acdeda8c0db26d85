namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// View model for the view displaying no valid license.
    /// </summary>
    public class NoLicenseViewModel : LocalServiceViewModelBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="NoLicenseViewModel"/> class.
        /// </summary>
        public NoLicenseViewModel()
        { }
    }
}
