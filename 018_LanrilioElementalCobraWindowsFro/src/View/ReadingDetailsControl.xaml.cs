using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingDetailsControl.xaml
    /// </summary>
    public partial class ReadingDetailsControl : UserControl
    {
        /// <summary>
        /// Builds the details of the selected readings from its XAML.
        /// </summary>
        public ReadingDetailsControl()
        {
            InitializeComponent();
        }
    }
}
