/*
 * Code-behind for the token editor user control; its constructor only loads the XAML-defined
 * layout.
 */
using Lanrilio.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for TokenEditor.xaml
    /// </summary>
    public partial class TokenEditor : UserControl
    {
        public TokenEditor()
        {
            InitializeComponent();
        }
    }
}
