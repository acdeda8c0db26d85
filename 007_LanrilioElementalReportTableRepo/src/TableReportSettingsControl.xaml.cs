using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.TableReport
{
    /// <summary>
    /// Interaction logic for TableReportSettingsControl.xaml
    /// </summary>
    public partial class TableReportSettingsControl : UserControl
    {
        public TableReportSettingsControl ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Hands the selected tree node to the view model, whose page name selects the page template.
        /// </summary>
        private void TreeView_SelectedItemChanged ( object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e )
        {
            ( ( TableReportSettingsViewModel ) DataContext ).SelectedSettingsPage = e.NewValue;
        }
    }
}
