/*
 * Code-behind for the automation user control; its constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for AutomationControl.xaml
    /// </summary>
    public partial class AutomationControl : UserControl
    {
        public AutomationControl()
        {
            InitializeComponent();
        }
    }
}
