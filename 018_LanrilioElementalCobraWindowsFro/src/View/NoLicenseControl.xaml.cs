/*
 * Code-behind for the no-license user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for NoLicenseControl.xaml
    /// </summary>
    public partial class NoLicenseControl : UserControl
    {
        public NoLicenseControl()
        {
            InitializeComponent();
        }
    }
}
