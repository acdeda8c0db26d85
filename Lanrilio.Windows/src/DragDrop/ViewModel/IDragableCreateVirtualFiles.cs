// Lanrilio.Windows library: a view model whose view can be
// dragged out as files that are written when dropped.
using System;

namespace Lanrilio.Windows.DragDrop.ViewModel
{
    public interface IDragableCreateVirtualFiles
    {
        DragDropModes DragModes { get; }

        FileDescriptor[] CreateVirtualFilesDescriptorsForDrag();

        void HandleCreateFilesDragException(Exception ex);
    }
}
