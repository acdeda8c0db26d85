// Lanrilio.Windows library: a view model that takes files
// dropped on its view.
namespace Lanrilio.Windows.DragDrop.ViewModel
{
    public interface IDropableFiles
    {
        DragDropModes DropModes { get; }

        void DoFilesDrop(string[] fileNames, bool copy);
    }
}
