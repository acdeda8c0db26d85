// Lanrilio.Windows library: joins a view to its view
// model's IDropableFiles (files dropped on the view) and IDragableCreateVirtualFiles (the view
// dragged out as files, written to their paths when the drag starts).
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanrilio.Windows.DragDrop.ViewModel;

namespace Lanrilio.Windows.DragDrop
{
    /// <summary>
    /// Wires a view to the drag and drop handlers through the IsEnabled attached property. The view
    /// model is looked up in DataContext on each event, so a new DataContext takes effect without
    /// rewiring. The press position is kept per element in dragStartProperty.
    /// </summary>
    public static class FileDragDrop
    {
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled", typeof(bool), typeof(FileDragDrop), new PropertyMetadata(false, onIsEnabledChanged));

        /// <summary>
        /// Holds the point where the left button went down, or null when no press is pending; a
        /// drag starts only while a point is stored.
        /// </summary>
        private static readonly DependencyProperty dragStartProperty = DependencyProperty.RegisterAttached(
            "DragStart", typeof(Point?), typeof(FileDragDrop), new PropertyMetadata(null));

        public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);

        public static void SetIsEnabled(DependencyObject element, bool value) => element.SetValue(IsEnabledProperty, value);

        /// <summary>
        /// The change callback runs only when the value really changes, so setting true twice does
        /// not add the handlers twice; elements that are not a FrameworkElement are ignored.
        /// </summary>
        private static void onIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement element))
                return;

            if ((bool)e.NewValue)
            {
                element.AllowDrop = true;
                element.DragOver += onDragOver;
                element.Drop += onDrop;
                element.PreviewMouseLeftButtonDown += onMouseDown;
                element.PreviewMouseMove += onMouseMove;
            }
            else
            {
                element.DragOver -= onDragOver;
                element.Drop -= onDrop;
                element.PreviewMouseLeftButtonDown -= onMouseDown;
                element.PreviewMouseMove -= onMouseMove;
            }
        }

        /// <summary>
        /// DropOnly maps to the same Copy|Move as MoveAndCopy; None, and any value not listed,
        /// gives None.
        /// </summary>
        private static DragDropEffects effectsOf(DragDropModes modes)
        {
            switch (modes)
            {
                case DragDropModes.CopyOnly: return DragDropEffects.Copy;
                case DragDropModes.MoveAndCopy: return DragDropEffects.Copy | DragDropEffects.Move;
                case DragDropModes.DropOnly: return DragDropEffects.Copy | DragDropEffects.Move;
                default: return DragDropEffects.None;
            }
        }

        /// <summary>
        /// The effect shown is the source's allowed effects masked by the mode, e.g. a source
        /// allowing Copy|Move|Link over a CopyOnly model gives Copy. Without file-drop data or an
        /// IDropableFiles DataContext it is None. Handled stops outer elements from overriding the
        /// effect.
        /// </summary>
        private static void onDragOver(object sender, DragEventArgs e)
        {
            var dropable = (sender as FrameworkElement)?.DataContext as IDropableFiles;
            e.Effects = dropable != null && e.Data.GetDataPresent(DataFormats.FileDrop)
                ? e.AllowedEffects & effectsOf(dropable.DropModes)
                : DragDropEffects.None;
            e.Handled = true;
        }

        private static void onDrop(object sender, DragEventArgs e)
        {
            var dropable = (sender as FrameworkElement)?.DataContext as IDropableFiles;
            // Data that is not a string[] of paths is ignored and the event is left unhandled.
            if (dropable == null || !(e.Data.GetData(DataFormats.FileDrop) is string[] fileNames))
                return;

            var effects = e.AllowedEffects & effectsOf(dropable.DropModes);
            if (effects == DragDropEffects.None)
                return;

            // A move only where copying is not allowed or Shift asks for it.
            var copy = effects.HasFlag(DragDropEffects.Copy) && (e.KeyStates & DragDropKeyStates.ShiftKey) == 0;
            dropable.DoFilesDrop(fileNames, copy);
            e.Handled = true;
        }

        /// <summary>
        /// The Preview event records the press even when a child control handles the click; the
        /// position is relative to the element itself.
        /// </summary>
        private static void onMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((DependencyObject)sender).SetValue(dragStartProperty, e.GetPosition((IInputElement)sender));
        }

        private static void onMouseMove(object sender, MouseEventArgs e)
        {
            var element = (FrameworkElement)sender;
            // Moves without the left button, or without a recorded press, start nothing.
            if (e.LeftButton != MouseButtonState.Pressed || !(element.GetValue(dragStartProperty) is Point start))
                return;

            var delta = e.GetPosition(element) - start;
            // A drag begins once either axis reaches the system minimum, e.g. with a minimum of 4,
            // a move of (2, 5) starts it.
            if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            // The press is cleared before the view model is checked, so later moves of the same
            // press never start a second drag.
            element.SetValue(dragStartProperty, null);
            if (!(element.DataContext is IDragableCreateVirtualFiles dragable) || dragable.DragModes == DragDropModes.None)
                return;

            try
            {
                var descriptors = dragable.CreateVirtualFilesDescriptorsForDrag();
                if (descriptors == null || descriptors.Length == 0)
                    return;

                // Each file is created at its Name path, overwriting any file already there, and
                // closed before the drag begins so a target can read it. A null StreamContents
                // leaves an empty file.
                foreach (var descriptor in descriptors)
                {
                    using (var stream = new FileStream(descriptor.Name, FileMode.Create, FileAccess.Write))
                        descriptor.StreamContents?.Invoke(stream);
                }

                var data = new DataObject(DataFormats.FileDrop, descriptors.Select(d => d.Name).ToArray());
                // DoDragDrop blocks until the drop is done or cancelled.
                System.Windows.DragDrop.DoDragDrop(element, data, effectsOf(dragable.DragModes));
            }
            catch (Exception ex)
            {
                // Failures from building the descriptors, writing the files or the drag itself go
                // to the view model and are not rethrown.
                dragable.HandleCreateFilesDragException(ex);
            }
        }
    }
}
