// Lanrilio.Windows library: which drag and drop effects a
// view model takes part in.
namespace Lanrilio.Windows.DragDrop
{
    public enum DragDropModes
    {
        /// <summary>Takes no part.</summary>
        None,
        /// <summary>Copies only.</summary>
        CopyOnly,
        /// <summary>Moves or copies.</summary>
        MoveAndCopy,
        /// <summary>Takes drops (any effect) but is never dragged from.</summary>
        DropOnly,
    }
}
