/*
 * Keeps a TextBox permanently in overtype mode by writing a non-public flag on its internal text
 * editor through reflection. The mode is set once at construction and again before any key is
 * handled if it has been switched off. A plain Insert press is swallowed so it cannot toggle the
 * mode. Focusing the box selects all its text.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    public class OverwriteTextBox : TextBox
    {
        PropertyInfo overtypeModeProperty;

        object textEditor;

        /// <summary>
        /// The editor object must be fetched before the flag's PropertyInfo, since the flag is
        /// looked up on the editor's runtime type.
        /// </summary>
        public OverwriteTextBox()
        {
            var textEditorProperty = typeof(TextBox).GetProperty("TextEditor", BindingFlags.NonPublic | BindingFlags.Instance);
            textEditor = textEditorProperty.GetValue(this, null);
            overtypeModeProperty = textEditor.GetType().GetProperty("_OvertypeMode", BindingFlags.NonPublic | BindingFlags.Instance);

            GotFocus += (sender, e) => { SelectAll(); };
            PreviewKeyDown += previewKeyDown;
            setOverrideMode(true);
        }

        private void previewKeyDown(object sender, KeyEventArgs e)
        {
            // Reasserted before every key, so overtype is back on before the key's text is
            // applied.
            if (!getOverrideMode())
            {
                setOverrideMode(true);
            }

            if (e.Key == Key.Insert && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                e.Handled = true;
            }
        }

        private void setOverrideMode(bool state)
        {
            overtypeModeProperty.SetValue(textEditor, state, null);
        }

        private bool getOverrideMode()
        {
            return (bool)overtypeModeProperty.GetValue(textEditor);
        }
    }
}
