/*
 * Picks a WPF DataTemplate for each item by its view-model type, looking the key up with
 * FindResource from the container upward. A DescriptedItemViewModel gets "ReadingDetailDataItem"
 * and a ViewModelGroupViewModel gets "ReadingDetailDataGroup".
 */
using System.Windows;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;
using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Selectors
{
    public class ReadingDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(container is FrameworkElement element))
                return null;

            // The item is converted with "as", so anything that is not a ViewModelBase becomes
            // null and falls to the discard arm with every other type, which returns null.
            return (item as ViewModelBase) switch
            {
                DescriptedItemViewModel _ => element.FindResource("ReadingDetailDataItem") as DataTemplate,
                ViewModelGroupViewModel _ => element.FindResource("ReadingDetailDataGroup") as DataTemplate,
                _ => null,
            };
        }
    }
}
