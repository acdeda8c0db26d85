/*
 * Code-behind for a WPF resource dictionary; the constructor loads its XAML markup.
 */
using System.Windows;

namespace Lanrilio.Elemental.Report.TableReport
{
    public partial class SettingsViewResources : ResourceDictionary
    {
        public SettingsViewResources()
        {
            this.InitializeComponent();
        }
    }
}
