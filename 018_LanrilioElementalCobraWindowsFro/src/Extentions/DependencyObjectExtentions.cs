/*
 * Finds the first descendant of a given type in a WPF visual tree, walking children in index order
 * with VisualTreeHelper and recursing into each child's subtree.
 */
using System.Windows;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions
{
    public static class DependencyObjectExtentions
    {
        public static T GetChildOfType<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject == null)
            {
                return default(T);
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                var child = VisualTreeHelper.GetChild(dependencyObject, i);
                // A child is tested before its own subtree, so the search is depth-first: for a
                // Grid holding a Border that wraps a TextBox, the TextBox is found through the
                // Border's recursion.
                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
