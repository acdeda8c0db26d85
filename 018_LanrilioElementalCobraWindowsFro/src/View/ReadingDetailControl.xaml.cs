using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingDetailControl.xaml
    /// </summary>
    public partial class ReadingDetailControl : UserControl
    {
        /// <summary>
        /// The XAML declares no content, so the control renders nothing until the markup grows.
        /// </summary>
        public ReadingDetailControl()
        {
            InitializeComponent();
        }
    }
}
