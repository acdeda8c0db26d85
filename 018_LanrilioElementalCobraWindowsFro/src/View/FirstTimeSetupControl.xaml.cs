/*
 * Code-behind for the first-time setup user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for FirstTimeSetupControl.xaml
    /// </summary>
    public partial class FirstTimeSetupControl : UserControl
    {
        public FirstTimeSetupControl()
        {
            InitializeComponent();
        }
    }
}
