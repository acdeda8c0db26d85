// Lanrilio.Windows library: turns a GDI icon into a WPF
// image source.
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanrilio.Windows.Extentions
{
    public static class IconExtentions
    {
        public static ImageSource ToImageSource(this Icon icon)
        {
            var source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            source.Freeze();
            return source;
        }
    }
}
