/*
 * Reports whether a path names an existing file that System.Drawing can actually load as an image.
 */
using System.Drawing;
using System.IO;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions
{
    public static class FileNameExtensions
    {
        public static bool IsExistingImageFile(this string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }

            try
            {
                // The whole file is loaded as the test; any load failure, such as an unreadable
                // format, is caught and reported as false, and the image is disposed at once.
                using (var testImage = Image.FromFile(file))
                {
                    return testImage != null;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
