/*
 * Picks a template for a ResultViewModel from its flags. IsSpace is checked before IsNonDetect, so
 * a result with both flags set gets "ResultSpaceItem". A container that is not a FrameworkElement,
 * or an item that is not a result, yields null.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Selectors
{
    public class ResultDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(container is FrameworkElement element))
                return null;

            if (!(item is ResultViewModel result))
                return null;

            if (result.IsSpace)
            {
                return element.FindResource("ResultSpaceItem") as DataTemplate;
            }

            if (result.IsNonDetect)
            {
                return element.FindResource("ResultNonDetectItem") as DataTemplate;
            }

            return element.FindResource("ResultItem") as DataTemplate;
        }
    }
}
