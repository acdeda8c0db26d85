/*
 * Code-behind for a XAML resource dictionary; its constructor only loads the dictionary's markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
  /// <summary>
  /// Interaction logic for SettingsViewResources.xaml
  /// </summary>
  public partial class SettingsViewResources : ResourceDictionary
  {
    public SettingsViewResources()
    {
      InitializeComponent();
    }
  }
}
