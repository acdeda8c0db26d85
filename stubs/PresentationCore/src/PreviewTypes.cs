// Stand-in (tests under Mono only): Mono has no WPF, and the report creation classes of 007 and 017
// hold their preview surfaces in fields of these PresentationCore types, so the classes cannot even
// load. The full-report path (IReportBuilder.GetReport) never touches these fields; only the WPF
// preview does, which is not run here. Lanrilio.Localization (010) compares each requested resource
// type with ImageSource before it looks a string up. So the types are declared without members.
namespace System.Windows.Media
{
    public class DrawingContext
    {
    }

    public class DrawingVisual
    {
    }

    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class RenderTargetBitmap
    {
    }
}
