using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// Interaction logic for SettingsViewResources.xaml
    /// </summary>
    public partial class SettingsViewResources : ResourceDictionary
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsViewResources"/> class.
        /// </summary>
        public SettingsViewResources()
        {
            // Loads the XAML resources that hold the settings view.
            InitializeComponent();
        } 
        #endregion
    }
}
