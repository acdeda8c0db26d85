/*
 * Shows one user image kept in a reading's additional data and lets the user move it up, move it
 * down or delete it. The constructor gets the input-handling service, stores the reading and
 * entry, and turns the entry's bytes into an image source. The move commands swap the entry with
 * its neighbouring index, and removal first goes through a yes/no prompt. After the reading
 * changes, ReadingUpdated is raised so the owner can refresh, and errors are logged rather than
 * rethrown.
 */
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using GalaSoft.MvvmLight.Command;
using NLog;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class UserImageViewModel : ImageViewModelBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected Reading reading;
        protected AdditionalDataEntry additionalDataEntry;
        protected ViewModelInterfaces.IHandleInput handleInput;

        public UserImageViewModel(Reading reading, AdditionalDataEntry additionalDataEntry)
        {
            handleInput = App.GetServiceInstance<ViewModelInterfaces.IHandleInput>();
            this.reading = reading;
            this.additionalDataEntry = additionalDataEntry;

            // This must come after the fields are set, because getImage reads additionalDataEntry.
            Image = getImage();
        }

        /// <summary>
        /// Raised only after a swap or removal has changed the reading; this view model does not
        /// reload Image itself.
        /// </summary>
        public event EventHandler ReadingUpdated;

        protected RelayCommand moveUpCommand;
        /// <summary>
        /// Created on first access. For the first entry the target is index -1, which swap rejects,
        /// so nothing changes and no event is raised.
        /// </summary>
        public RelayCommand MoveUpCommand => moveUpCommand ?? (moveUpCommand =
                new RelayCommand(() => 
                {
                    try
                    {                        
                        swap(additionalDataEntry.Index, additionalDataEntry.Index - 1);
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex, "Error while moving user image up user image up.");
                    }
                },
                () => ImageControlsVisible, false));

        protected RelayCommand moveDownCommand;
        public RelayCommand MoveDownCommand => moveDownCommand ?? (moveDownCommand =
                new RelayCommand(() =>
                {
                    try
                    {
                        swap(additionalDataEntry.Index, additionalDataEntry.Index + 1);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Error while moving user image up user image down.");
                    }
                }, 
                () => ImageControlsVisible, false));

        protected RelayCommand removeCommand;
        public RelayCommand RemoveCommand => removeCommand ?? (removeCommand =
                new RelayCommand(askRemove, () => ImageControlsVisible, false));

        protected System.Windows.Media.ImageSource getImage()
        {
            // The entry's Value must be a byte array or null. Null gives no image.
            byte[] imageData = (byte[])additionalDataEntry.Value;
            if (imageData != null)
            {
                return new Image(imageData).ToImageSource();
            }

            return null;
        }

        protected override void updateImageControlsVisible()
        {
            base.updateImageControlsVisible();
            // Makes bound controls query ImageControlsVisible again through each command's
            // CanExecute.
            MoveUpCommand.RaiseCanExecuteChanged();
            MoveDownCommand.RaiseCanExecuteChanged();
            RemoveCommand.RaiseCanExecuteChanged();
        }

        protected void swap(int sourceIndex, int targetIndex)
        {
            // Both indices must lie between 0 and Count()-1, or the move is ignored without an
            // event. For example, with Count 3 and index 2, moving down targets 3, so nothing
            // happens.
            if (sourceIndex >= 0 && sourceIndex < reading.AdditionalData.Count() && targetIndex >= 0 && targetIndex < reading.AdditionalData.Count())
            {
                reading.AdditionalData.Swap(AdditionalDataEntryId.USER_IMAGE, sourceIndex, targetIndex);
                ReadingUpdated?.Invoke(this, new EventArgs());
            }
        }

        protected void askRemove()
        {
            // remove is passed to the prompt as its action, so deletion runs only through the
            // prompt.
            handleInput.GetInput(LocalizedResources.GetStringResource("deleteImage"),
                LocalizedResources.GetStringResource("deleteImageMessage"),
                LocalizedResources.GetStringResource("yes"),
                LocalizedResources.GetStringResource("no"),
                new Action(remove),
                null);
        }

        protected void remove()
        {
            try
            {
                int imageIndex = additionalDataEntry.Index;
                // Removes by entry id and the entry's current index. A failure is logged and skips
                // the event.
                reading.AdditionalData.Remove(AdditionalDataEntryId.USER_IMAGE, imageIndex);
                ReadingUpdated?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while deleting user image up user image.");
            }
        }
    }
}
