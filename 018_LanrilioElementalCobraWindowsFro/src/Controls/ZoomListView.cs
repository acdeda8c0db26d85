/*
 * This ListView scales its items presenter with a ScaleTransform: Ctrl plus the mouse wheel zooms
 * step by step around the pointer, and holding the left button on the content drag-scrolls it. On
 * Loaded and after each template change it finds the ScrollViewer, ScrollContentPresenter and
 * ItemsPresenter in its visual tree, hooks the mouse handlers and installs a fresh transform; zoom
 * does nothing until all three parts are found. An outside change to Zoom runs through
 * onZoomChanged and zooms around the viewport centre. A zoom started inside the control applies
 * the transform around the pointer first, then writes Zoom with the callback suppressed, so the
 * scaling is not done a second time.
 */
using Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    public class ZoomListView : ListView
    {
        /// <summary>
        /// Set by attach from the applied template, and null until the control has loaded or a
        /// template has been applied.
        /// </summary>
        protected ScrollViewer scrollViewer;
        protected ScrollContentPresenter scrollContentPresenter;
        protected ItemsPresenter itemsPresenter;

        /// <summary>
        /// zoomWithSet sets this around its own Zoom write so that onZoomChanged skips a zoom that
        /// has already been applied around the pointer.
        /// </summary>
        protected bool disableZoomCallbackOnNextSet;

        protected static readonly DependencyPropertyKey isDragScrollingPropertyKey
        = DependencyProperty.RegisterReadOnly(
            "IsDragScrolling", typeof(bool), typeof(ZoomListView),
            new PropertyMetadata(false));

        /// <summary>
        /// The pointer position in scroll viewer coordinates and the scroll offsets, both taken at
        /// the left-button press; drag scrolling measures from these.
        /// </summary>
        protected double dragX, dragY, dragOffsetX, dragOffsetY;

        public static readonly DependencyProperty DefaultZoomProperty =
            DependencyProperty.Register("DefaultZoom", typeof(double), typeof(ZoomListView), new FrameworkPropertyMetadata(1d));

        /// <summary>
        /// The step multiplies: the default of 1.1 makes each wheel notch scale the content up by a
        /// factor of 1.1, or divide it by 1.1.
        /// </summary>
        public static readonly DependencyProperty ZoomStepProperty =
            DependencyProperty.Register("ZoomStep", typeof(double), typeof(ZoomListView), new FrameworkPropertyMetadata(1.1));

        public static readonly DependencyProperty MinZoomProperty =
            DependencyProperty.Register("MinZoom", typeof(double), typeof(ZoomListView), new FrameworkPropertyMetadata(0.75));

        public static readonly DependencyProperty MaxZoomProperty =
            DependencyProperty.Register("MaxZoom", typeof(double), typeof(ZoomListView), new FrameworkPropertyMetadata(5d));

        /// <summary>
        /// AffectsMeasure makes layout re-measure after every change of Zoom.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register("Zoom", typeof(double), typeof(ZoomListView), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(onZoomChanged)));

        public static readonly DependencyProperty IsDragScrollingProperty = isDragScrollingPropertyKey.DependencyProperty;

        public ZoomListView()
		{
            disableZoomCallbackOnNextSet = false;
            this.Loaded += new RoutedEventHandler(zoomListView_Loaded);
            this.PreviewMouseWheel += new MouseWheelEventHandler(previewMouseWheel);
        }

        public double DefaultZoom
        {
            get { return (double)GetValue(DefaultZoomProperty); }
            set { SetValue(DefaultZoomProperty, value); }
        }

        public double ZoomStep
        {
            get { return (double)GetValue(ZoomStepProperty); }
            set { SetValue(ZoomStepProperty, value); }
        }

        public double MinZoom
        {
            get { return (double)GetValue(MinZoomProperty); }
            set { SetValue(MinZoomProperty, value); }
        }

        public double MaxZoom
        {
            get { return (double)GetValue(MaxZoomProperty); }
            set { SetValue(MaxZoomProperty, value); }
        }

        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            // The setter clamps the value before storing it, so with the default bounds a value of
            // 10 is stored as 5.
            set { SetValue(ZoomProperty, clampZoom(value)); }
        }

        /// <summary> 
        /// Indicates whether we are currently performing drag scrolling. 
        /// The property is set to true when the left mouse button is pressed on the content
        /// and to false when it is released. 
        /// </summary> 
        public bool IsDragScrolling
        {
            get { return (bool)GetValue(IsDragScrollingProperty); }
            protected set { SetValue(isDragScrollingPropertyKey, value); }
        }

        #region Zoom Functions

        /// <summary>
        /// The transform is applied around the pointer before the property is written; otherwise
        /// the callback would zoom again around the centre and lose the pointer anchor. The flag is
        /// also cleared after the write, because an unchanged value raises no callback, and a flag
        /// left set would swallow the next outside change.
        /// </summary>
        protected void zoomWithSet(double targetZoomValue, Point? pointerPosition = null)
        {
            zoom(targetZoomValue, pointerPosition);

            disableZoomCallbackOnNextSet = true;

            SetCurrentValue(ZoomProperty, targetZoomValue);

            disableZoomCallbackOnNextSet = false;
        }

        /// <summary>
        /// Internal zoom implementation to keep pointer position on same place and scroll in correct position towards the pointer.
        /// This was originally inspired by StackOverflow Answer and rewritten to be usable: http://stackoverflow.com/a/32658327
        /// </summary>
        protected void zoom(double targetZoomValue, Point? pointerPosition = null)
        {
            // Before attach has found every part, for example before Loaded, the call does
            // nothing.
            if (scrollContentPresenter == null || scrollViewer == null || itemsPresenter == null)
            {
                return;
            }

            double vX = scrollContentPresenter.ViewportWidth;
            double vY = scrollContentPresenter.ViewportHeight;
            double sX = scrollViewer.ScrollableWidth;
            double sY = scrollViewer.ScrollableHeight;

            // The full content width is the viewport width plus the scrollable width.
            double vbX = vX + sX;

            double iwX = itemsPresenter.DesiredSize.Width;
            double iwY = itemsPresenter.DesiredSize.Height;

            double oX = scrollViewer.HorizontalOffset;
            double oY = scrollViewer.VerticalOffset;

            // It seems we have to move the pointer X half up as the element seems bigger on the right side then on the left side
            double pointerX = pointerPosition?.X ?? vX / 2d;
            double pointerY = pointerPosition?.Y ?? vY / 2d;

            // Converts the pointer into item coordinates by removing the horizontal centring gap
            // and adding the scroll offset: with an extent of 1000, items 800 wide, the pointer at
            // 300 and zero offset, ispX = 300 - 100 = 200.
            double ispX = pointerX - ((vbX - iwX) / 2d) + oX;
            double ispY = pointerY + oY;

            // Stores the pointer as a fraction of the item size (200 / 800 = 0.25); items of zero
            // size give 0 so there is no division by zero.
            double relativeX = iwX > 0d ? ispX / iwX : 0d;
            double relativeY = iwY > 0d ? ispY / iwY : 0d;

            ((ScaleTransform)itemsPresenter.LayoutTransform).ScaleX = targetZoomValue;
            ((ScaleTransform)itemsPresenter.LayoutTransform).ScaleY = targetZoomValue;

            // Forces a measure pass so the sizes read below already reflect the new scale.
            UpdateLayout();

            double anvX = scrollContentPresenter.ViewportWidth;
            double anvY = scrollContentPresenter.ViewportHeight;
            double ansX = scrollViewer.ScrollableWidth;
            double ansY = scrollViewer.ScrollableHeight;

            double anvbX = anvX + ansX;
            double anvbY = anvY + ansY;

            double aniwX = itemsPresenter.DesiredSize.Width;
            double aniwY = itemsPresenter.DesiredSize.Height;

            // Maps the stored fraction onto the new size. Continuing the example at double zoom,
            // the items are 1600 wide, anispX = 400, and newOffsetX = 400 - 300 = 100, so the same
            // item point stays under the pointer at 300.
            double anispX = relativeX * aniwX;
            double anispY = relativeY * aniwY;

            // We have to remove pointer X half up as the element seems bigger on the right side then on the left side
            double newOffsetX = anispX + (anvbX - aniwX) / 2d - pointerX;
            double newOffsetY = anispY + (anvbY - aniwY) / 2d - pointerY;

            scrollViewer.ScrollToHorizontalOffset(newOffsetX);
            scrollViewer.ScrollToVerticalOffset(newOffsetY);
        }
        #endregion
        /// <summary>
        /// Handlers are detached from the old template's parts before the swap and attached to the
        /// new parts after it.
        /// </summary>
        protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate)
        {
            detach();

            base.OnTemplateChanged(oldTemplate, newTemplate);

            attach();
        }

        /// <summary>
        /// For example, Zoom 1 with step 1.1 gives 1.1, while Zoom 4.8 gives 5.28, which is clamped
        /// to 5.
        /// </summary>
        protected double calculateZoomStepIn()
        {
            return clampZoom(Zoom * ZoomStep);
        }

        protected double calculateZoomStepOut()
        {
            // For example, Zoom 0.8 with step 1.1 gives about 0.727, which is clamped to 0.75.
            return clampZoom(Zoom / ZoomStep);
        }

        protected void zoomStepIn(Point targetPosition)
        {
            zoomWithSet(calculateZoomStepIn(), targetPosition);
        }

        protected void zoomStepOut(Point targetPosition)
        {
            zoomWithSet(calculateZoomStepOut(), targetPosition);
        }

        /// <summary>
        /// Removing a new delegate instance still works, because delegates compare equal when they
        /// have the same target and method.
        /// </summary>
        protected void detach()
        {
            if (scrollContentPresenter != null)
            {
                try
                {
                    scrollContentPresenter.PreviewMouseMove -= new MouseEventHandler(scrollContentPresenter_PreviewMouseMove);
                    scrollContentPresenter.PreviewMouseDown -= new MouseButtonEventHandler(scrollContentPresenter_PreviewMouseDown);
                    scrollContentPresenter.PreviewMouseUp -= new MouseButtonEventHandler(scrollContentPresenter_PreviewMouseUp);
                    scrollContentPresenter.MouseEnter -= new MouseEventHandler(scrollContentPresenter_MouseEnter);
                }
                catch { }
            }
        }

        protected void attach()
        {
            // Each search runs inside the part found on the line before, in the order
            // ScrollViewer, content presenter, items presenter.
            scrollViewer = this.GetChildOfType<ScrollViewer>();
            scrollContentPresenter = scrollViewer.GetChildOfType<ScrollContentPresenter>();
            itemsPresenter = scrollContentPresenter.GetChildOfType<ItemsPresenter>();

            if (scrollContentPresenter != null)
            {
                scrollContentPresenter.PreviewMouseMove += new MouseEventHandler(scrollContentPresenter_PreviewMouseMove);
                scrollContentPresenter.PreviewMouseDown += new MouseButtonEventHandler(scrollContentPresenter_PreviewMouseDown);
                scrollContentPresenter.PreviewMouseUp += new MouseButtonEventHandler(scrollContentPresenter_PreviewMouseUp);
                scrollContentPresenter.MouseEnter += new MouseEventHandler(scrollContentPresenter_MouseEnter);
            }

            if (itemsPresenter != null)
            {
                // Replaces any existing LayoutTransform; zoom casts LayoutTransform to
                // ScaleTransform, so it relies on this step.
                itemsPresenter.LayoutTransform = new ScaleTransform();
            }
        }

        private static void onZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // When the flag is set, the change is skipped once and the flag is cleared. Otherwise
            // a real change is zoomed around the viewport centre, since no pointer position is
            // passed.
            if (d is ZoomListView zoomListView)
            {
                if (zoomListView.disableZoomCallbackOnNextSet)
                {
                    zoomListView.disableZoomCallbackOnNextSet = false;
                    return;
                }

                double newZoomValue = (double)e.NewValue;
                double oldZoomValue = (double)e.OldValue;

                if (newZoomValue != oldZoomValue)
                {
                    zoomListView.zoom(zoomListView.clampZoom(newZoomValue));
                }
            }
        }

        /// <summary>
        /// Applies the default zoom once the template parts have been found; any exception it
        /// raises is swallowed.
        /// </summary>
        protected void zoomListView_Loaded(object sender, RoutedEventArgs e)
        {
            attach();
            try
            {
                zoomWithSet(DefaultZoom);
            }
            catch { }
        }

        protected void previewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The modifiers must equal Control exactly, so Ctrl+Shift does not zoom. A zero delta
            // does not zoom either, but the event is still marked handled, so the list does not
            // scroll.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                Point pointerPositionInScrollContent = Mouse.GetPosition(scrollContentPresenter);
                if (e.Delta > 0)
                {
                    zoomStepIn(pointerPositionInScrollContent);
                }
                else if (e.Delta < 0)
                {
                    zoomStepOut(pointerPositionInScrollContent);
                }

                e.Handled = true;
            }
        }

        protected void scrollContentPresenter_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragScrolling)
            {
                // The content follows the pointer: moving 50 px left from the press point raises
                // the horizontal offset by 50 over its value at the press.
                scrollViewer.ScrollToHorizontalOffset(dragOffsetX + dragX - e.GetPosition(scrollViewer).X);
                scrollViewer.ScrollToVerticalOffset(dragOffsetY + dragY - e.GetPosition(scrollViewer).Y);
            }
        }

        /// <summary>
        /// The press is not marked handled, so items still receive their click while the drag
        /// starts.
        /// </summary>
        protected void scrollContentPresenter_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                dragX = e.GetPosition(scrollViewer).X;
                dragY = e.GetPosition(scrollViewer).Y;
                dragOffsetX = scrollViewer.HorizontalOffset;
                dragOffsetY = scrollViewer.VerticalOffset;

                IsDragScrolling = true;
            }
        }

        protected void scrollContentPresenter_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                IsDragScrolling = false;
            }
        }

        /// <summary>
        /// A button released outside the control never produces the MouseUp seen here, so the drag
        /// state is cleared when the pointer comes back.
        /// </summary>
        protected void scrollContentPresenter_MouseEnter(object sender, MouseEventArgs e)
        {
            if (IsDragScrolling && e.LeftButton == MouseButtonState.Released)
            {
                IsDragScrolling = false;
            }
        }

        protected double clampZoom(double value)
        {
            // With the default bounds, 0.5 becomes 0.75 and 7 becomes 5; if MinZoom is above
            // MaxZoom, MinZoom wins.
            return Math.Max(MinZoom, Math.Min(MaxZoom, value));
        }
    }
}
