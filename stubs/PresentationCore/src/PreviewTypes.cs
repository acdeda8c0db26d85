// Stand-in (tests under Mono only) for the few types of WPF's PresentationCore that the report
// plug-ins 007 and 017 name on their full-report path. Mono has no WPF: the report creation classes
// hold their preview surfaces in fields of these types and their page-break methods hold the WPF
// preview code, so without these declarations the classes cannot load or compile under Mono's JIT.
// The full report (IReportBuilder.GetReport) never runs the preview code. WPF's preview rendering
// cannot be had here, so every member that would render throws NotSupportedException.
using System;

namespace System.Windows.Media
{
    public class Visual
    {
    }

    public class DrawingVisual : Visual
    {
        public DrawingContext RenderOpen() => throw new NotSupportedException("WPF rendering is not available under Mono.");
    }

    public abstract class DrawingContext
    {
        public void Close() => throw new NotSupportedException("WPF rendering is not available under Mono.");
    }

    public struct PixelFormat
    {
    }

    public static class PixelFormats
    {
        public static PixelFormat Pbgra32 => new PixelFormat();
    }
}

namespace System.Windows.Media.Imaging
{
    public class RenderTargetBitmap
    {
        public RenderTargetBitmap(int pixelWidth, int pixelHeight, double dpiX, double dpiY, PixelFormat pixelFormat) =>
            throw new NotSupportedException("WPF rendering is not available under Mono.");

        public void Render(Visual visual) => throw new NotSupportedException("WPF rendering is not available under Mono.");
    }
}
