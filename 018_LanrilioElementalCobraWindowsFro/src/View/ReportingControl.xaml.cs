/*
 * Code-behind for the reporting view; the constructor only loads the layout defined in its XAML.
 */
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReportingControl.xaml
    /// </summary>
    public partial class ReportingControl : UserControl
    {
        public ReportingControl()
        {
            this.InitializeComponent();
        }
    }
}
