using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for ReadingCardControl.xaml
    /// </summary>
    public partial class ReadingCardControl : UserControl
    {
        /// <summary>
        /// Builds the reading card from its XAML.
        /// </summary>
        public ReadingCardControl()
        {
            InitializeComponent();
        }
    }
}
