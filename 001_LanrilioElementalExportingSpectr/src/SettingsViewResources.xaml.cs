using System.Windows;

namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    /// <summary>
    /// The settings view of the spectrum export: a data template for its settings view model.
    /// </summary>
    public partial class SettingsViewResources : ResourceDictionary
    {
        public SettingsViewResources()
        {
            InitializeComponent();
        }
    }
}
