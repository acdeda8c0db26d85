/*
 * Helps with report rendering. It converts System.Drawing images and Lanrilio images into PdfSharp
 * XImage through an in-memory PNG, shrinks bitmaps with high-quality resampling, measures
 * multi-line text, and finds OrderedDictionary entries by position. The Lanrilio overload calls
 * ToDrawingImage and then hands the result to the System.Drawing overload.
 */
using Lanrilio.Elemental.Cobra.Common.Extentions;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Image = System.Drawing.Image;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public static class Extentions
    {
        /// <summary>
        /// Encodes the image as PNG into a memory stream and builds the XImage from that stream,
        /// which this method leaves open.
        /// </summary>
        public static XImage ToXImage(this Image image)
        {
            var pngStream = new MemoryStream();
            image.Save(pngStream, ImageFormat.Png);
            return XImage.FromStream(pngStream);
        }

        /// <summary>
        /// Returns null when the input is null or ToDrawingImage yields null.
        /// </summary>
        public static XImage ToXImage(this Lanrilio.Elemental.Generalized.Data.Image image)
        {
            var result = image?.ToDrawingImage();
            if (result == null) return null;
            return result.ToXImage();
        }

        /// <summary>
        /// Draws the source into a new bitmap of exactly width by height, without keeping the
        /// aspect ratio. The source size is used only when it is smaller on both axes: a 100x50
        /// source with target 200x200 stays 100x50, while 300x50 is resized to 200x200.
        /// </summary>
        public static Image DownscaleImage(this Image source, int width, int height)
        {
            if (source.Width < width && source.Height < height)
            {
                width = source.Width;
                height = source.Height;
            }
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            destImage.SetResolution(source.HorizontalResolution, source.VerticalResolution);

            using (Graphics g = Graphics.FromImage(destImage))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // TileFlipXY makes edge pixels sample mirrored neighbours during bicubic
                    // filtering, which avoids a faded border.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    g.DrawImage(source, destRect, 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Splits only on Environment.NewLine, adds up the line heights, keeps the widest line, and
        /// measures each line with a newline appended.
        /// </summary>
        public static XSize MeasureMultilineString(this XGraphics gfx, string text, XFont font)
        {
            string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            var width = 0.0;
            var height = 0.0;
            foreach (var line in lines)
            {
                XSize size = gfx.MeasureString(line + Environment.NewLine, font);
                height += size.Height;

                if (size.Width > width) width = size.Width;
            }

            return new XSize(width, height);
        }

        /// <summary>
        /// Scans entries in insertion order, compares keys with Equals, and returns -1 when the key
        /// is absent.
        /// </summary>
        public static int IndexOf(this OrderedDictionary orderedDictionary, object key)
        {
            int index = 0;
            foreach (System.Collections.DictionaryEntry entry in orderedDictionary)
            {
                if (entry.Key.Equals(key)) return index;
                ++index;
            }

            return -1;
        }

        /// <summary>
        /// Advances the enumerator index+1 times, so index 0 gives the first key.
        /// </summary>
        public static object KeyOf(this OrderedDictionary orderedDictionary, int index)
        {
            var enumerator = orderedDictionary.GetEnumerator();
            for (int i = 0; i <= index; i++) enumerator.MoveNext();
            return enumerator.Key;
        }
    }
}
