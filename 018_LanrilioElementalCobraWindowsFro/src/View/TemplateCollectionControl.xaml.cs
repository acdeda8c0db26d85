/*
 * Code-behind for the template collection view; the constructor only builds the control from the
 * layout in its XAML.
 */
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for TemplateCollectionControl.xaml
    /// </summary>
    public partial class TemplateCollectionControl : UserControl
    {
        public TemplateCollectionControl()
        {
            this.InitializeComponent();
        }
    }
}
