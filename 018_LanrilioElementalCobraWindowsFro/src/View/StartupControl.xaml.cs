using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for StartupControl.xaml
    /// </summary>
    public partial class StartupControl : UserControl
    {
        /// <summary>
        /// Builds the startup view from its XAML.
        /// </summary>
        public StartupControl()
        {
            InitializeComponent();
        }
    }
}
