using System.Windows;

namespace Lanrilio.Elemental.Exporting.JsonExport
{
    /// <summary>
    /// The settings view of the JSON export: a data template for its settings view model.
    /// </summary>
    public partial class SettingsViewResources : ResourceDictionary
    {
        public SettingsViewResources()
        {
            InitializeComponent();
        }
    }
}
