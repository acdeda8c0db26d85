/*
 * Extracts the text drawn on a PDF's pages. Open loads the bytes, AllText joins the page texts
 * with newlines, and Text walks a page's content stream operator by operator. Before the walk,
 * each font on the page gets a code-to-text map built from its ToUnicode CMap, or null for a
 * non-Type0 font. A Tf operator selects the current map, and every Tj or TJ string is decoded with
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace Lanrilio.Elemental.Reporting.Tests
{
    /// <summary>
    /// Reads a report back with PDFsharp: the pages, and the text drawn on a page. Strings in Unicode
    /// fonts are glyph ids, mapped back through the font's ToUnicode CMap; WinAnsi fonts are read as is.
    /// </summary>
    static class Pdf
    {
        public static PdfDocument Open(byte[] bytes) => PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Import);

        /// <summary>
        /// Pages are joined with a newline, so each page break reads as one '\n'.
        /// </summary>
        public static string AllText(PdfDocument document) => string.Join("\n", document.Pages.Cast<PdfPage>().Select(Text));

        public static string Text(PdfPage page)
        {
            var fonts = page.Resources.Elements.GetDictionary("/Font");
            // Maps are keyed by the same resource names that a Tf operand carries.
            var maps = fonts.Elements.Keys.ToDictionary(key => key, key => toUnicode(fonts.Elements.GetDictionary(key)));
            var text = new StringBuilder();
            // Until a Tf selects a font, strings are decoded through this empty map, so every
            // two-byte code comes out as "?".
            Dictionary<int, string> map = new Dictionary<int, string>();
            // map is passed by ref so that a Tf found inside a nested sequence keeps applying to
            // the operators that follow it at outer levels.
            walk(ContentReader.ReadContent(page), text, ref map, maps);
            return text.ToString();
        }

        private static void walk(CObject obj, StringBuilder text, ref Dictionary<int, string> map, Dictionary<string, Dictionary<int, string>> maps)
        {
            if (obj is COperator op)
            {
                // A Tf naming a font missing from the page resources leaves the previous map in
                // place.
                if (op.OpCode.Name == "Tf" && op.Operands[0] is CName font && maps.TryGetValue(font.Name, out var fontMap))
                {
                    // The map may be null, which switches the text that follows to being read as
                    // is.
                    map = fontMap;
                }
                else if (op.OpCode.Name == "Tj" || op.OpCode.Name == "TJ")
                {
                    foreach (var s in flatten(op.Operands))
                    {
                        if (map == null)
                        {
                            // A simple (WinAnsi) font: one byte a character.
                            text.Append(s);
                            continue;
                        }
                        // Two chars make one big-endian code. In a 5-char string, chars 0–1 and
                        // 2–3 give codes and char 4 is dropped.
                        for (int i = 0; i + 1 < s.Length; i += 2)
                        {
                            // For example, chars 0x01 and 0x2C give code 0x012C, which is 300.
                            int code = (s[i] << 8) | s[i + 1];
                            // A code with no map entry becomes "?".
                            text.Append(map.TryGetValue(code, out var c) ? c : "?");
                        }
                    }
                    // Each show operator ends with one space, so text from separate Tj calls does
                    // not run together; a whole TJ array still adds only one.
                    text.Append(' ');
                }
            }
            else if (obj is CSequence seq)
            {
                // Children are walked in stream order, so text comes out in content-stream order,
                // not in its position on the page.
                foreach (var element in seq) walk(element, text, ref map, maps);
            }
        }

        private static IEnumerable<string> flatten(CSequence operands)
        {
            foreach (var operand in operands)
            {
                // The numbers in a TJ array are spacing adjustments and yield no text.
                if (operand is CString s) yield return s.Value;
                else if (operand is CArray array) foreach (var inner in flatten(array)) yield return inner;
            }
        }

        private static Dictionary<int, string> toUnicode(PdfDictionary font)
        {
            // Only Type0 fonts are decoded as two-byte codes; any other font returns null and its
            // text is read as is.
            if (font.Elements.GetName("/Subtype") != "/Type0") return null;
            var map = new Dictionary<int, string>();
            var cmap = font.Elements.GetDictionary("/ToUnicode");
            // A Type0 font without a ToUnicode stream gets an empty map, so all its text reads as
            // "?".
            if (cmap?.Stream == null) return map;
            var source = Encoding.ASCII.GetString(cmap.Stream.UnfilteredValue);
            // Each bfchar pair maps one code to one code point; for example, <0003> <0041> maps 3
            // to "A".
            foreach (Match block in Regex.Matches(source, @"beginbfchar(.*?)endbfchar", RegexOptions.Singleline))
                foreach (Match m in Regex.Matches(block.Groups[1].Value, @"<([0-9A-Fa-f]+)>\s*<([0-9A-Fa-f]+)>"))
                    map[Convert.ToInt32(m.Groups[1].Value, 16)] = char.ConvertFromUtf32(Convert.ToInt32(m.Groups[2].Value, 16));
            // A bfrange maps a run of codes: <0003> <0005> <0041> gives 3 to A, 4 to B and 5 to C.
            // Entries whose destination is an array do not match this pattern. Ranges are applied
            // after bfchar, so a code listed in both ends up with the range's value.
            foreach (Match block in Regex.Matches(source, @"beginbfrange(.*?)endbfrange", RegexOptions.Singleline))
                foreach (Match m in Regex.Matches(block.Groups[1].Value, @"<([0-9A-Fa-f]+)>\s*<([0-9A-Fa-f]+)>\s*<([0-9A-Fa-f]+)>"))
                    for (int code = Convert.ToInt32(m.Groups[1].Value, 16), last = Convert.ToInt32(m.Groups[2].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); code <= last; code++, u++)
                        map[code] = char.ConvertFromUtf32(u);
            return map;
        }
    }
}
