using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for LicenseControl.xaml
    /// </summary>
    public partial class LicenseControl : UserControl
    {
        /// <summary>
        /// Builds the license view from its XAML.
        /// </summary>
        public LicenseControl()
        {
            InitializeComponent();
        }
    }
}
