using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for FiltersControl.xaml
    /// </summary>
    public partial class FiltersControl : UserControl
    {
        /// <summary>
        /// Builds the filters view from its XAML.
        /// </summary>
        public FiltersControl()
        {
            InitializeComponent();
        }
    }
}
