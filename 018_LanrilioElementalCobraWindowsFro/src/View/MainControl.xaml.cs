/*
 * Code-behind for the main user control; its constructor does nothing beyond loading the layout
 * defined in XAML.
 */
using Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl
    {
        public MainControl()
        {
            InitializeComponent();
        }
    }
}
