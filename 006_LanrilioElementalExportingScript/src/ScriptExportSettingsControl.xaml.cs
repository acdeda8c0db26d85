using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// Interaction logic for ScriptExportSettingsControl.xaml
    /// </summary>
    public partial class ScriptExportSettingsControl : UserControl
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptExportSettingsControl"/> class.
        /// </summary>
        public ScriptExportSettingsControl()
        {
            // Loads the XAML; the control holds no logic of its own.
            InitializeComponent();
        } 
        #endregion
    }
}
