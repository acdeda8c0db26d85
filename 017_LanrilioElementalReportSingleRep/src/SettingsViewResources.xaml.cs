using System.Windows;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Interaction logic for SettingsViewResources.xaml
    /// </summary>
    public partial class SettingsViewResources : ResourceDictionary
    {
        // Constructor
        public SettingsViewResources()
        {
            // Loads the resources declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
