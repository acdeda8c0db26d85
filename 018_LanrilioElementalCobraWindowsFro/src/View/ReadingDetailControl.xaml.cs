using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingDetailControl.xaml
    /// </summary>
    public partial class ReadingDetailControl : UserControl
    {
        /// <summary>
        /// Builds the details of one reading from its XAML.
        /// </summary>
        public ReadingDetailControl()
        {
            InitializeComponent();
        }
    }
}
