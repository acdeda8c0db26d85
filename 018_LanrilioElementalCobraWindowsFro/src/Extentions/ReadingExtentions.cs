/*
 * Attaches an image file to a Reading as a user-image additional-data entry, converting the loaded
 * image to bytes; any failure is logged rather than thrown.
 */
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using NLog;
using System;
using System.Drawing;
using Image = System.Drawing.Image;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions
{
    public static class ReadingExtentions
    {
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Adds user image from file.
        /// </summary>
        /// <param name="reading">The reading to be processed.</param>
        /// <param name="moveToFront">Indicate if to move the image to the front of the list</param>
        public static void AddUserImageFromFile(this Reading reading, string fileName, bool moveToFront = false)
        {
            // Every exception, including a missing file, a non-image file or a null reading, is
            // logged and swallowed, so the caller cannot tell whether an entry was added.
            try
            {
                // The using block disposes the image once its bytes are taken, which releases the
                // lock Image.FromFile holds on the file.
                using (Image image = Image.FromFile(fileName))
                {
                    byte[] imageAsByteArray = image.ToByteArray();
                    // The index given is the current count of user-image entries, so with two
                    // images already present the new entry gets index 2.
                    var imageAdditionalDataEntry = new AdditionalDataEntry(AdditionalDataEntryId.USER_IMAGE, imageAsByteArray, reading.AdditionalData.Count(AdditionalDataEntryId.USER_IMAGE));
                    reading.AdditionalData.Add(imageAdditionalDataEntry);
                    if (moveToFront)
                    {
                        // Asks the collection to move the new user image from its own index to
                        // position 0.
                        reading.AdditionalData.Move(AdditionalDataEntryId.USER_IMAGE, imageAdditionalDataEntry.Index, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add user image to reading from a file.");
            }
        }
    }
}
