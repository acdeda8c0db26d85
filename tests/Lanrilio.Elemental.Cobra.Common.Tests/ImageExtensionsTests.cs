/*
 * Builds a tiny PNG with four known colours and has the Image wrapper apply a named transformation
 * while converting it to a drawing image. The pixels are then read back as letters and compared
 * with the expected arrangement.
 */
using System.Drawing;
using System.IO;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    public class ImageExtensionsTests
    {
        /// <summary>
        /// A 2x2 picture, red green over blue white, turned clockwise by the named angle and then
        /// flipped; the result is read row by row.
        /// </summary>
        [Theory]
        [InlineData(ImageTransformation.ROTATE_270_FLIP_HORIZONTAL, "WGBR")]
        [InlineData(ImageTransformation.ROTATE_90_FLIP_VERTICAL, "WGBR")]
        [InlineData(ImageTransformation.ROTATE_180_FLIP_VERTICAL, "GRWB")]
        [InlineData(ImageTransformation.ROTATE_270_FLIP_VERTICAL, "RBGW")]
        [InlineData(ImageTransformation.FLIP_HORIZONTAL_VERTICAL, "WBGR")]
        public void ToDrawingImage_TurnsAndFlipsAsNamed(ImageTransformation transformation, string expected)
        {
            var colors = new[] { Color.Red, Color.Lime, Color.Blue, Color.White };
            var picture = new Bitmap(2, 2);
            // Pixel i sits at column i % 2 and row i / 2, so red and lime form the top row and
            // blue and white the bottom.
            for (int i = 0; i < 4; i++)
                picture.SetPixel(i % 2, i / 2, colors[i]);
            var png = new MemoryStream();
            picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);

            var result = (Bitmap)new Generalized.Data.Image(png.ToArray(), transformation).ToDrawingImage();

            var text = "";
            // Each pixel is matched to its source colour by ARGB and becomes the letter at the
            // same index; for example, white at the top left makes the string start with W.
            for (int i = 0; i < 4; i++)
                text += "RGBW"[System.Array.FindIndex(colors, c => c.ToArgb() == result.GetPixel(i % 2, i / 2).ToArgb())];
            Assert.Equal(expected, text);
        }
    }
}
