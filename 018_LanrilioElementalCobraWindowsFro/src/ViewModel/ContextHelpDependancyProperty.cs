/*
 * Registers an attached string property that any UIElement can carry, with the static Set/Get pair
 * WPF needs to set and read it in XAML.
 */
using System.Windows;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public static class ContextHelpDependancyProperty
    {
        /// <summary>
        /// Registered without metadata, so the default is null and GetHelpKeyword returns null for
        /// elements never given a keyword.
        /// </summary>
        public static readonly DependencyProperty HelpKeywordProperty =
                                                   DependencyProperty.RegisterAttached("HelpKeyword",
                                                                                       typeof(string),
                                                                                       typeof(ContextHelpDependancyProperty));

        public static void SetHelpKeyword(UIElement target, string value)
        {
            target.SetValue(HelpKeywordProperty, value);
        }

        public static string GetHelpKeyword(UIElement target)
        {
            return (string)target.GetValue(HelpKeywordProperty);
        }
    }
}
