/*
 * Turns a data entry that holds an Image into an image source for display through ToImageSource.
 * For any other value it only logs an error and leaves Image unset.
 */
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class DeviceImageViewModel : ImageViewModelBase
    {
        #region static fields

        private static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion
        #region constructors

        public DeviceImageViewModel(DataEntry dataEntry)
        {
            if (dataEntry.Value is Image image)
                Image = image.ToImageSource();
            else
                logger.Error("Unable to get image from data entry, not an image.");
        }

        #endregion
    }
}
