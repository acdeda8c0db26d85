using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    /// <summary>
    /// Extensions to Image and image related types
    /// </summary>
    public static class ImageExtensions
    {
        /// <summary>
        /// Converts a System.Drawing.Image into a byte array for saving, ect.
        /// </summary>
        /// <param name="image"></param>
        /// <returns>an array of bytes representing the image in its raw format, or as PNG for an image made in memory</returns>
        public static byte[] ToByteArray(this System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                // RawFormat keeps the encoding the image was loaded with, for example a JPEG stays
                // JPEG. A bitmap made in memory has MemoryBmp, which has no encoder, so it is
                // saved as PNG.
                image.Save(ms, image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.MemoryBmp) ? System.Drawing.Imaging.ImageFormat.Png : image.RawFormat);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Convert a Drawing.Image to ImageSource
        /// </summary>
        /// <param name="image"></param>
        /// <returns>a Graphics.ImageSource version of the image</returns>
        public static ImageSource ToImageSource(this System.Drawing.Image image)
        {
            try
            {
                Stream stream = new MemoryStream();

                // Encoding to JPEG drops any alpha channel, so transparent areas will not survive
                // this conversion.
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                // The stream must be rewound, or the decoder would start reading at the end and
                // find no data.
                stream.Position = 0;

                BitmapImage bitmapImage = new BitmapImage();

                bitmapImage.BeginInit();
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();

                return bitmapImage;
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Unable to create image source from System.Drawing.Image. Falling back to a default iamge.");
                // The fallback is an empty drawing, so callers get a blank image instead of an
                // exception.
                return new DrawingImage(new ImageDrawing());
            }
        }

        /// <summary>
        /// Convert a Generalized Image to an ImageSource
        /// </summary>
        /// <param name="image"></param>
        /// <returns>The ImageSource representation of the generalized Image</returns>
        public static ImageSource ToImageSource(this Lanrilio.Elemental.Generalized.Data.Image image)
        {
            return ToDrawingImage(image).ToImageSource();
        }

        /// <summary>
        /// Converts a generalized image into a Drawing Image
        /// </summary>
        /// <param name="image"></param>
        /// <returns>a representation as an Image</returns>
        public static System.Drawing.Image ToDrawingImage(this Lanrilio.Elemental.Generalized.Data.Image image)
        {
            try
            {
                using (var imageStream = new System.IO.MemoryStream(image.Data))
                {
                    // GDI+ needs the source stream to stay open for as long as this image is in
                    // use. The color-matrix step below copies the pixels into a new bitmap before
                    // the stream is disposed, so the returned image does not depend on the stream.
                    var drawingImage = System.Drawing.Image.FromStream(imageStream);

                    // Reorientate the image
                    switch (image.RequiredTransformation)
                    {
                        case ImageTransformation.ROTATE_90:
                            drawingImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case ImageTransformation.ROTATE_180:
                            drawingImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case ImageTransformation.ROTATE_270:
                            drawingImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;

                        case ImageTransformation.FLIP_HORIZONTAL:
                            drawingImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case ImageTransformation.ROTATE_180_FLIP_HORIZONTAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                            break;
                        case ImageTransformation.ROTATE_270_FLIP_HORIZONTAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate270FlipX);
                            break;
                        case ImageTransformation.ROTATE_90_FLIP_HORIZONTAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                            break;

                        case ImageTransformation.FLIP_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                            break;
                        case ImageTransformation.ROTATE_180_FLIP_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case ImageTransformation.ROTATE_270_FLIP_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                            break;
                        case ImageTransformation.ROTATE_90_FLIP_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate270FlipX);
                            break;

                        case ImageTransformation.FLIP_HORIZONTAL_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case ImageTransformation.ROTATE_90_FLIP_HORIZONTAL_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case ImageTransformation.ROTATE_180_FLIP_HORIZONTAL_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            break;
                        case ImageTransformation.ROTATE_270_FLIP_HORIZONTAL_VERTICAL:
                            drawingImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }

                    // Apply the colormatrix that is provided
                    ColorMatrix colorMatrix = new ColorMatrix(image.ColorMatrix);
                    // The orientation is applied before the color matrix, and the matrix produces
                    // a new bitmap. That bitmap is the one returned.
                    drawingImage = ApplyColorMatrix(drawingImage, colorMatrix);

                    return drawingImage;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to create image from Generalized.Data.Image. Falling back to a default iamge.");
                // The fallback is a 1x1 bitmap, so callers always receive a usable image instead
                // of an exception.
                return new System.Drawing.Bitmap(1,1);
            }
        }

        /// <summary>
        /// Applies an ImageMatrix to an image and return a new version
        /// </summary>
        /// <param name="image">The image to modify</param>
        /// <param name="matrix">the matrix to apply</param>
        /// <returns>the new matrix applied version of the image</returns>
        public static System.Drawing.Image ApplyColorMatrix(System.Drawing.Image image, ColorMatrix matrix)
        {
            int width = image.Width;
            int height = image.Height;

            // The target is 32bpp ARGB, so alpha values produced by the matrix are kept.
            var dstBitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            var g = Graphics.FromImage(dstBitmap);
            var imageAttributes = new ImageAttributes();

            imageAttributes.SetColorMatrix(matrix);

            // The source is drawn at its own size into the target, so no scaling happens. Only the
            // colors change.
            g.DrawImage(image,
                        new System.Drawing.Rectangle(0, 0, width, height),
                        0,
                        0,
                        width,
                        height,
                        GraphicsUnit.Pixel,
                        imageAttributes);

            return dstBitmap;
        }

        /// <summary>
        /// Saves the image to a file as a number of known types
        /// </summary>
        /// <param name="imageSource">The image to save</param>
        /// <param name="fileName">The filename to save it as including extension</param>
        public static void SaveToFile(this ImageSource imageSource, string fileName)
        {
            BitmapEncoder encoder;

            // Matching is case-insensitive. ".tif" and names with no extension fall through to the
            // exception.
            var extension = Path.GetExtension(fileName).ToLower();

            switch (extension)
            {
                case ".jpg":
                case ".jpeg":
                    encoder = new JpegBitmapEncoder();
                    break;
                case ".png":
                    encoder = new PngBitmapEncoder();
                    break;
                case ".bmp":
                    encoder = new BmpBitmapEncoder();
                    break;
                case ".gif":
                    encoder = new GifBitmapEncoder();
                    break;
                case ".tiff":
                    encoder = new TiffBitmapEncoder();
                    break;
                default:
                    throw new System.Text.EncoderFallbackException($"The specified filename is not a known image type. Supported image formats are jpeg, png, bmp, gif, and tiff.");
            }

            // Only a BitmapSource can be encoded here, so a DrawingImage such as the ToImageSource
            // fallback cannot be saved.
            encoder.Frames.Add(BitmapFrame.Create(imageSource as BitmapSource));

            // FileMode.Create overwrites any existing file with the same name.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
