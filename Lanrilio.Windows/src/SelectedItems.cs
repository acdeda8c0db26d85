// Lanrilio.Windows library: keeps a view model's list in
// step with the selected items of a multi-select ListBox (whose SelectedItems cannot be bound).
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Windows
{
    /// <summary>
    /// The list is updated only from the ListBox's selection changes, one delta at a time. Items
    /// selected before Target is set are not copied in, and changes made to the list are not pushed
    /// back to the ListBox.
    /// </summary>
    public static class SelectedItems
    {
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached(
            "Target", typeof(IList), typeof(SelectedItems), new PropertyMetadata(null, onTargetChanged));

        public static IList GetTarget(DependencyObject element) => (IList)element.GetValue(TargetProperty);

        public static void SetTarget(DependencyObject element, IList value) => element.SetValue(TargetProperty, value);

        private static void onTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ListBox listBox))
                return;

            // Removing the handler first keeps a reassigned Target from subscribing twice; a null
            // Target leaves it unsubscribed.
            listBox.SelectionChanged -= onSelectionChanged;
            if (e.NewValue != null)
                listBox.SelectionChanged += onSelectionChanged;
        }

        private static void onSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The target is read again on each event, so the list bound most recently receives the
            // changes.
            var target = GetTarget((DependencyObject)sender);
            if (target == null)
                return;

            foreach (var item in e.RemovedItems)
                target.Remove(item);
            // The Contains check keeps an item from being added twice.
            foreach (var item in e.AddedItems)
                if (!target.Contains(item))
                    target.Add(item);
        }
    }
}
