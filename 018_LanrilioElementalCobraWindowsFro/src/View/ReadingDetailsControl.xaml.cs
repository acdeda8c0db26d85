using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingDetailsControl.xaml
    /// </summary>
    public partial class ReadingDetailsControl : UserControl
    {
        /// <summary>
        /// The XAML declares no content, so the control renders nothing until the markup grows.
        /// </summary>
        public ReadingDetailsControl()
        {
            InitializeComponent();
        }
    }
}
