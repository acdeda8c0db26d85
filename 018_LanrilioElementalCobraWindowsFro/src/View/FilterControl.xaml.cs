using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for FilterControl.xaml
    /// </summary>
    public partial class FilterControl : UserControl
    {
        /// <summary>
        /// Builds the filter editor from its XAML.
        /// </summary>
        public FilterControl()
        {
            InitializeComponent();
        }
    }
}
