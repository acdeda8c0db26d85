using System.IO;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace Lanrilio.Elemental.Reporting.Tests
{
    /// <summary>
    /// Reads a report back with PDFsharp: page count and the text drawn on each page.
    /// </summary>
    static class Pdf
    {
        public static PdfDocument Open(byte[] bytes) => PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Import);

        public static string Text(PdfPage page)
        {
            var text = new StringBuilder();
            collect(ContentReader.ReadContent(page), text);
            return text.ToString();
        }

        private static void collect(CObject obj, StringBuilder text)
        {
            if (obj is COperator op && (op.OpCode.Name == "Tj" || op.OpCode.Name == "TJ"))
            {
                foreach (var operand in op.Operands) collect(operand, text);
                text.Append(' ');
            }
            else if (obj is CSequence seq)
            {
                foreach (var element in seq) collect(element, text);
            }
            else if (obj is CString s)
            {
                text.Append(s.Value);
            }
        }
    }
}
