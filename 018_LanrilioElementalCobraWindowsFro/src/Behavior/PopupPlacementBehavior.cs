/*
 * Attached properties set on a Popup anchor it to a target element at one of three right-aligned
 * positions. Setting any of the three switches the popup to custom placement and makes the new
 * value its placement target. It also removes all three placement callbacks before adding the
 * matching one, so the popup carries the callback of the last property set. Each callback computes
 * the popup's top-left corner relative to the target, with the popup's own offsets added, so that
 * the right edges of popup and target line up. The change handlers cast the object to Popup, so
 * these properties only work on popups.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Behavior
{
    public static class PopupPlacementBehavior
    {
        #region PlaceTopRightOf

        /// <summary>
        /// Takes the element to anchor to and puts the popup's top right corner on the target's top
        /// right corner.
        /// </summary>
        public static readonly DependencyProperty PlaceTopRightOfProperty = DependencyProperty.RegisterAttached("PlaceTopRightOf", typeof(object), typeof(PopupPlacementBehavior), new UIPropertyMetadata(false, new PropertyChangedCallback(onPlaceTopRightOfPropertyChanged)));

        public static object GetPlaceTopRightOf(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(PlaceTopRightOfProperty);
        }

        public static void SetPlaceTopRightOf(DependencyObject obj, object value)
        {
            obj.SetValue(PlaceTopRightOfProperty, value);
        }
        #endregion
        #region PlaceBottomRightOf
        /// <summary>
        /// Takes the element to anchor to and puts the popup's bottom right corner on the target's
        /// bottom right corner, so the popup overlaps the target from inside.
        /// </summary>
        public static readonly DependencyProperty PlaceBottomRightOfProperty = DependencyProperty.RegisterAttached("PlaceBottomRightOf", typeof(object), typeof(PopupPlacementBehavior), new UIPropertyMetadata(false, new PropertyChangedCallback(onPlaceBottomRightOfPropertyChanged)));

        public static object GetPlaceBottomRightOf(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(PlaceBottomRightOfProperty);
        }

        public static void SetPlaceBottomRightOf(DependencyObject obj, object value)
        {
            obj.SetValue(PlaceBottomRightOfProperty, value);
        }
        #endregion

        #region PlaceBottomRightBelow

        /// <summary>
        /// Takes the element to anchor to and hangs the popup below it: its top edge sits on the
        /// target's bottom edge and the right edges stay aligned.
        /// </summary>
        public static readonly DependencyProperty PlaceBottomRightBelowProperty = DependencyProperty.RegisterAttached("PlaceBottomRightBelow", typeof(object), typeof(PopupPlacementBehavior), new UIPropertyMetadata(false, new PropertyChangedCallback(onPlaceBottomRightBelowPropertyChanged)));

        public static object GetPlaceBottomRightBelow(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(PlaceBottomRightBelowProperty);
        }

        public static void SetPlaceBottomRightBelow(DependencyObject obj, object value)
        {
            obj.SetValue(PlaceBottomRightBelowProperty, value);
        }

        #endregion

        /// <summary>
        /// Removing all callbacks first means that switching between modes, or setting the same
        /// property again, never leaves an extra callback subscribed.
        /// </summary>
        private static void onPlaceTopRightOfPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            tryRemoveAllCallbackHandlers(d);

            ((System.Windows.Controls.Primitives.Popup)d).Placement = PlacementMode.Custom;
            ((System.Windows.Controls.Primitives.Popup)d).PlacementTarget = (UIElement)e.NewValue;
            (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback += topRightPlacementCallback;
        }

        private static void onPlaceBottomRightOfPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            tryRemoveAllCallbackHandlers(d);

            ((System.Windows.Controls.Primitives.Popup)d).Placement = PlacementMode.Custom;
            ((System.Windows.Controls.Primitives.Popup)d).PlacementTarget = (UIElement)e.NewValue;
            (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback += bottomRightPlacementCallback;
        }

        private static void onPlaceBottomRightBelowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            tryRemoveAllCallbackHandlers(d);

            ((System.Windows.Controls.Primitives.Popup)d).Placement = PlacementMode.Custom;
            ((System.Windows.Controls.Primitives.Popup)d).PlacementTarget = (UIElement)e.NewValue;
            (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback += bottomRightBelowPlacementCallback;
        }

        /// <summary>
        /// The right edges align: for a target 200 wide, a popup 80 wide and zero offset, x = 120,
        /// so the popup spans 120 to 200, and y = offset.Y keeps the top edges level.
        /// </summary>
        private static CustomPopupPlacement[] topRightPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            double x = targetSize.Width - popupSize.Width + offset.X;
            double y = offset.Y;

            CustomPopupPlacement placement1 = new System.Windows.Controls.Primitives.CustomPopupPlacement(new Point(x, y), PopupPrimaryAxis.Vertical);
            // The same placement is listed twice, so WPF has no other position to fall back on
            // when the first one does not fit.
            return new CustomPopupPlacement[] { placement1, placement1 };
        }

        private static CustomPopupPlacement[] bottomRightPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            double x = targetSize.Width - popupSize.Width + offset.X;
            // The bottom edges align: for a target 50 high and a popup 30 high, y = 20, so the
            // popup ends at 50.
            double y = targetSize.Height - popupSize.Height + offset.Y;

            CustomPopupPlacement placement1 = new System.Windows.Controls.Primitives.CustomPopupPlacement(new Point(x, y), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1, placement1 };
        }

        private static CustomPopupPlacement[] bottomRightBelowPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            double x = targetSize.Width - popupSize.Width + offset.X;
            // y equals the target height, so with zero offset the popup starts exactly at the
            // target's bottom edge.
            double y = targetSize.Height + offset.Y;

            CustomPopupPlacement placement1 = new System.Windows.Controls.Primitives.CustomPopupPlacement(new Point(x, y), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1, placement1 };
        }

        /// <summary>
        /// Each removal sits in its own try block, so one failure does not skip the others; if d is
        /// not a Popup, the as cast yields null and the thrown exception is swallowed.
        /// </summary>
        private static void tryRemoveAllCallbackHandlers(DependencyObject d)
        {
            try
            {
                (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback -= topRightPlacementCallback;
            }
            catch { }
            try
            {
                (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback -= bottomRightPlacementCallback;
            }

            catch { }
            try
            {
                (d as System.Windows.Controls.Primitives.Popup).CustomPopupPlacementCallback -= bottomRightBelowPlacementCallback;
            }
            catch { }
        }
    }
}
