using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.TableReport
{
    /// <summary>
    /// Interaction logic for TableReportSettingsControl.xaml
    /// </summary>
    public partial class TableReportSettingsControl : UserControl
    {
        /// <summary>
        /// This holds no logic; the tree of settings sections is defined in XAML.
        /// </summary>
        public TableReportSettingsControl ()
        {
            InitializeComponent ();
        }
    }
}
