using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for SpinnerControl.xaml
    /// </summary>
    public partial class SpinnerControl : UserControl
    {
        /// <summary>
        /// Builds the busy indicator from its XAML.
        /// </summary>
        public SpinnerControl()
        {
            InitializeComponent();
        }
    }
}
