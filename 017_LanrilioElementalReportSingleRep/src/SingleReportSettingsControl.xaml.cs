using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Interaction logic for SingleReportSettingsControl.xaml
    /// </summary>
    public partial class SingleReportSettingsControl : UserControl
    {
        /// <summary>
        /// The tree nodes and their x:Name fields come from the XAML via InitializeComponent.
        /// </summary>
        public SingleReportSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the selected tree node to the view model, whose page name selects the page template.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            ((SingleReportSettingsViewModel)DataContext).SelectedSettingsPage = e.NewValue;
        }
    }
}
