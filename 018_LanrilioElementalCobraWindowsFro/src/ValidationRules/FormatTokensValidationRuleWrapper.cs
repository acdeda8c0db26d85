/*
 * Holds the token editor mode as a dependency property so XAML can bind it. A ValidationRule is
 * not a DependencyObject and cannot host bindings itself, so FormatTokensValidationRule reads the
 * mode through this object. The default SINGLE_LINE_TEXT matches none of that rule's
 * forbidden-character cases.
 */
using System.Windows;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ValidationRules
{
    public class FormatTokensValidationRuleWrapper : DependencyObject
    {
        // Using a DependencyProperty as the backing store for TokenEditorMode.  
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TokenEditorModeProperty =
            DependencyProperty.Register(@"TokenEditorMode", typeof (TokenEditorModes),
                typeof (FormatTokensValidationRuleWrapper),
                new FrameworkPropertyMetadata(TokenEditorModes.SINGLE_LINE_TEXT));

        public TokenEditorModes TokenEditorMode
        {
            get { return (TokenEditorModes) GetValue(TokenEditorModeProperty); }
            set { SetValue(TokenEditorModeProperty, value); }
        }
    }
}
