using PdfSharp.Fonts;
using System.IO;

namespace Lanrilio.Elemental.Reporting
{
    /// <summary>
    /// PDFsharp's fallback font resolver for machines without the Windows fonts the reports name
    /// (e.g. Linux): answers every family with the metric-compatible Liberation font from the
    /// Debian package fonts-liberation (Arial -> Liberation Sans, Times -> Liberation Serif,
    /// Courier -> Liberation Mono). Under Windows PDFsharp's own resolver of the Windows fonts comes
    /// first.
    /// </summary>
    public class ReportFontResolver : IFontResolver
    {
        private const string fontFolder = "/usr/share/fonts/truetype/liberation";

        private static readonly ReportFontResolver instance = new ReportFontResolver();

        /// <summary>
        /// Sets the fallback resolver once, before the first font; PDFsharp wants the same instance
        /// on every later setting.
        /// </summary>
        public static void Register()
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            if (GlobalFontSettings.FallbackFontResolver != instance)
            {
                GlobalFontSettings.FallbackFontResolver = instance;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            var name = (familyName ?? string.Empty).ToLowerInvariant();
            var family = name.Contains("times") || name.Contains("serif") && !name.Contains("sans") ? "LiberationSerif"
                : name.Contains("courier") || name.Contains("mono") ? "LiberationMono"
                : "LiberationSans";
            var style = bold && italic ? "BoldItalic" : bold ? "Bold" : italic ? "Italic" : "Regular";
            return new FontResolverInfo($"{family}-{style}");
        }

        public byte[] GetFont(string faceName) =>
            File.ReadAllBytes(Path.Combine(fontFolder, faceName + ".ttf"));
    }
}
