/*
 * Picks the editing template for a user data entry from its EntryType. TEXT, DATE, BOOLEAN and
 * NUMBER each map to their own resource key, and any other entry type falls back to
 * "StringTemplate".
 */
using System.Windows;
using System.Windows.Controls;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Selectors
{
    public class UserDataEditDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(container is FrameworkElement element))
                return null;

            switch (item)
            {
                // Only entries whose value type is string match this case. A UserDataEntry of any
                // other type argument, or any other object, reaches the final return null.
                case UserDataEntry<string> entry:
                    switch (entry.EntryType)
                    {
                        case UserDataEntryType.TEXT:
                            return element.FindResource("TextTemplate") as DataTemplate;
                        case UserDataEntryType.DATE:
                            return element.FindResource("DateTemplate") as DataTemplate;
                        case UserDataEntryType.BOOLEAN:
                            return element.FindResource("BoolTemplate") as DataTemplate;
                        case UserDataEntryType.NUMBER:
                        return element.FindResource("NumberTemplate") as DataTemplate;
                        default:
                            return element.FindResource("StringTemplate") as DataTemplate;
                    }
            }
            return null;
        }
    }
}
