using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for FilterControl.xaml
    /// </summary>
    public partial class FilterControl : UserControl
    {
        /// <summary>
        /// The XAML declares no content, so the control renders nothing until the markup grows.
        /// </summary>
        public FilterControl()
        {
            InitializeComponent();
        }
    }
}
