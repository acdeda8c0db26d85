/*
 * Code-behind for the settings user control; its constructor only loads the associated XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
  /// <summary>
  /// Interaction logic for DelimitedTextCrossTabExportSettingsControl.xaml
  /// </summary>
  public partial class DelimitedTextCrossTabExportSettingsControl : UserControl
  {
    public DelimitedTextCrossTabExportSettingsControl()
    {
      InitializeComponent();
    }
  }
}
