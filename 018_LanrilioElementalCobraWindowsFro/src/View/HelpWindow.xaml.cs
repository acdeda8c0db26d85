using System.Windows;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        /// <summary>
        /// Builds the help window from its XAML.
        /// </summary>
        public HelpWindow()
        {
            InitializeComponent();
        }
    }
}
