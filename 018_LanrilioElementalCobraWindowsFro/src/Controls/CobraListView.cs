/*
 * Supplies a ListView that generates CobraListViewItem containers and, through reflection into
 * non-public ViewBase members, gives them the same default style and preparation that the active
 * view gives ordinary items. Each item swallows both mouse-button presses and only remembers where
 * the press happened. Mouse moves then record whether the pointer has strayed too far. On release,
 * if it hasn't, the item takes focus and reports the click to the parent through ListView's
 * non-public NotifyListItemClicked. Selection therefore happens on release rather than on press,
 * for left and right buttons alike.
 */
using Lanrilio.Elemental.Cobra.Common;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    /// <summary>
    /// A custom ListView that instantiates CobraListViewItems instead of ListViewItems.
    /// </summary>
    [StyleTypedProperty(Property = nameof(ItemContainerStyle), StyleTargetType = typeof(CobraListViewItem))]
    public class CobraListView : ListView
    {
        public CobraListView() : base()
        {
        }


        /// <summary>
        /// With a View such as a GridView set, the container takes the view's default style key and
        /// the view's own item preparation; with no view the key is cleared, so the container goes
        /// back to the key from its type's metadata.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            if (element is CobraListViewItem listViewItem)
            {
                ViewBase view = View;
                if (view != null)
                {
                    listViewItem.SetDefaultStyleKey(getItemContainerDefaultStyleKey(view));
                    viewBasePrepareItem(view, listViewItem);
                }
                else
                {
                    listViewItem.ClearDefaultStyleKey();
                }
            }
        }

        /// <summary>
        /// Items that already are CobraListViewItems act as their own containers; anything else
        /// gets a fresh one from GetContainerForItemOverride.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item) => item is CobraListViewItem;

        protected override DependencyObject GetContainerForItemOverride() => new CobraListViewItem();

        /// <summary>
        /// Returns null when the property lookup finds nothing, which leaves the container with a
        /// null style key.
        /// </summary>
        protected object getItemContainerDefaultStyleKey(ViewBase view) => typeof(ViewBase).GetProperty("ItemContainerDefaultStyleKey", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.GetValue(view);

        /// <summary>
        /// The null-conditional call means nothing happens if the method cannot be found.
        /// </summary>
        protected void viewBasePrepareItem(ViewBase view, CobraListViewItem cobraListViewItem) => typeof(ViewBase).GetMethod("PrepareItem", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.Invoke(view, new object[] { cobraListViewItem });
    }



    /// <summary>
    /// Doing this makes it possible to right-click items.
    /// Normal ListViewItems will close the context menu, even if it's assigned to the item, when it is shown.
    /// This class overrides some functions so we can get some properly working behaviour, 
    /// where the context menus can be opened whilst selecting earlier.
    /// </summary>
    public class CobraListViewItem : ListBoxItem
    {
        /// <summary>
        /// Measured in the item's own coordinates; a move of this much or more on either axis since
        /// the press counts as a drag and cancels the click.
        /// </summary>
        const float MAX_DELTA = 10.0f;
        /// <summary>
        /// These three fields carry state from the press handlers through OnMouseMove to the
        /// release handlers.
        /// </summary>
        bool isMouseDown;
        bool isMouseMovedFar;
        Point mouseDownPosition;


        internal void SetDefaultStyleKey(object key) => this.DefaultStyleKey = key;

        internal void ClearDefaultStyleKey() => this.ClearValue(DefaultStyleKeyProperty);

        /// <summary>
        /// Marking the press handled keeps the base ListBoxItem from selecting on press; the
        /// position is kept for the drag test.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            mouseDownPosition = e.GetPosition(this);
            isMouseDown = true;
            isMouseMovedFar = false;
            e.Handled = true;
        }

        /// <summary>
        /// The right button is treated the same way, so a right-click changes nothing until
        /// release.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            mouseDownPosition = e.GetPosition(this);
            isMouseDown = true;
            isMouseMovedFar = false;
            e.Handled = true;
        }

        /// <summary>
        /// The flag is recomputed on every move while pressed, so only the latest position counts:
        /// a press at (0,0), a move to (12,3) sets it, and a move back to (4,3) clears it again.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point newMousePosition = e.GetPosition(this);

            if (isMouseDown)
            {
                if (Math.Abs(mouseDownPosition.X - newMousePosition.X) >= MAX_DELTA ||
                    Math.Abs(mouseDownPosition.Y - newMousePosition.Y) >= MAX_DELTA)
                {
                    isMouseMovedFar = true;
                }
                else
                {
                    isMouseMovedFar = false;
                }
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Only a release nobody has handled yet and that ends without a drag counts as a
            // click; the drag flag itself is reset at the next press.
            if (!e.Handled && !isMouseMovedFar)
            {
                e.Handled = true;
                handleMouseButtonDown(MouseButton.Left);
            }

            isMouseDown = false;
            isMouseDown = false;
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            if (!e.Handled && !isMouseMovedFar)
            {
                e.Handled = true;
                handleMouseButtonDown(MouseButton.Right);
            }

            isMouseDown = false;
            isMouseDown = false;
        }

        /// <summary>
        /// Nothing happens unless the item is selectable and accepts focus; inside a parent other
        /// than a CobraListView the item only gains focus.
        /// </summary>
        private void handleMouseButtonDown(MouseButton mouseButton)
        {
            if (selectorUiGetIsSelectable(this) && Focus())
            {
                if (ItemsControl.ItemsControlFromItemContainer(this) is CobraListView parent)
                {
                    Trial.Try(() =>
                    {
                        listViewNotifyListItemClicked(parent, this, mouseButton);
                    }); // Sometimes this might throw an exception when we right click stuff.. this prevents it.
                }
            }
        }

        /// <summary>
        /// Passing null as the Invoke target works only because the method found is static.
        /// </summary>
        private bool selectorUiGetIsSelectable(DependencyObject o) => (bool)typeof(Selector).GetMethod("UiGetIsSelectable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { o });
        /// <summary>
        /// Hands the item and the button that was released to the parent, in that order, as the
        /// arguments of the non-public method.
        /// </summary>
        private void listViewNotifyListItemClicked(CobraListView parent, CobraListViewItem item, MouseButton mouseButton) => typeof(ListView).GetMethod("NotifyListItemClicked", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(parent, new object[] { item, mouseButton });
    }
}
