/*
 * Code-behind for the exporting user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ExportingControl.xaml
    /// </summary>
    public partial class ExportingControl : UserControl
    {
        public ExportingControl()
        {
            InitializeComponent();
        }
    }
}
