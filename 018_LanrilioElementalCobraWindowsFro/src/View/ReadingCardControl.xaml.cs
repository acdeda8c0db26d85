using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingCardControl.xaml
    /// </summary>
    public partial class ReadingCardControl : UserControl
    {
        /// <summary>
        /// The XAML declares no content, so the control renders nothing until the markup grows.
        /// </summary>
        public ReadingCardControl()
        {
            InitializeComponent();
        }
    }
}
