/*
 * Reads and writes single-report settings as flat XML, one child element per setting whose text
 * holds the value, under a root that readAll expects to be SingleReportSettings.
 * SingleReportXmlSerialHelper writes through AddValue overloads, each turning a type into a fixed
 * text form, and reads through GetValue, which parses a lazily loaded name-to-text map back into
 * the requested type. SingleReportXmlEntryValue offers the same parsing as explicit casts on a
 * wrapped string. Enums travel as exact, case-sensitive names, element lists and margins as
 * comma-separated values, and byte arrays as Base64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Holds one setting's raw text; each explicit cast parses it on demand, so malformed text only
    /// fails when that cast is used.
    /// </summary>
    public class SingleReportXmlEntryValue
    {
        private string data;
        public SingleReportXmlEntryValue(string data)
        {
            this.data = data;
        }

        public static implicit operator SingleReportXmlEntryValue(string data) => new SingleReportXmlEntryValue(data);
        public static explicit operator string(SingleReportXmlEntryValue srxev) => srxev.data;
        /// <summary>
        /// Only a trimmed, case-insensitive "true" gives true, so the "True" written by
        /// AddValue(bool) reads back as true and any other text, including "1", gives false.
        /// </summary>
        public static explicit operator bool(SingleReportXmlEntryValue srxev) => srxev.data.Trim().ToLower().Equals("true");
        /// <summary>
        /// int and double parse with the current culture, the same culture the string interpolation
        /// in AddValue uses when writing.
        /// </summary>
        public static explicit operator int(SingleReportXmlEntryValue srxev) => int.Parse(srxev.data);
        public static explicit operator double(SingleReportXmlEntryValue srxev) => double.Parse(srxev.data);
        /// <summary>
        /// Names must match exactly; any other text, including lowercase "pdf", falls back to
        /// UNKNOWN.
        /// </summary>
        public static explicit operator FileFormat(SingleReportXmlEntryValue srxev)
        {
            // sad but necessary...
                 if (srxev.data.Equals("PDF")) { return FileFormat.PDF; }
            else if (srxev.data.Equals("UNKNOWN")) { return FileFormat.UNKNOWN; }

            return FileFormat.UNKNOWN;
        }
        /// <summary>
        /// Unrecognized names fall back to Center.
        /// </summary>
        public static explicit operator Alignment(SingleReportXmlEntryValue srxev)
        {
                 if (srxev.data.Equals("Left")) { return Alignment.Left; }
            else if (srxev.data.Equals("Right")) { return Alignment.Right; }
            else if (srxev.data.Equals("Top")) { return Alignment.Top; }
            else if (srxev.data.Equals("Bottom")) { return Alignment.Bottom; }
            else if (srxev.data.Equals("Center")) { return Alignment.Center; }

            return Alignment.Center;
        }
        /// <summary>
        /// Spaces are stripped before splitting, so "Fe, Cu" yields Fe and Cu; each symbol is
        /// looked up in Element.ElementSymbols, and the match, or null when none matches, goes to
        /// the Element constructor.
        /// </summary>
        public static explicit operator List<Element>(SingleReportXmlEntryValue srxev)
        {
            var list = new List<Element>();
            var symbols = srxev.data
                .Replace(" ","")
                .Split(',');

            foreach (var symbol in symbols)
            {
                var mathcingElement = Element.ElementSymbols.Where((sym) => sym == symbol).FirstOrDefault();
                list.Add(new Element(mathcingElement));
            }

            return list;
        }
        /// <summary>
        /// Expects at least four comma-separated integers in the order left, top, right, bottom, as
        /// AddValue(Margin) writes them; "10, 20,30 ,40" becomes Margin(10, 20, 30, 40), and any
        /// further numbers are ignored.
        /// </summary>
        public static explicit operator Margin(SingleReportXmlEntryValue srxev)
        {
            var sides = srxev.data
                .Replace(" ", "")
                .Split(',')
                .Select((side) => int.Parse(side))
                .ToArray();

            return new Margin(sides[0], sides[1], sides[2], sides[3]);
        }
        public static explicit operator byte[](SingleReportXmlEntryValue srxev) => Convert.FromBase64String(srxev.data);
        /// <summary>
        /// Unrecognized names fall back to DEVICE.
        /// </summary>
        public static explicit operator ElementOrder(SingleReportXmlEntryValue srxev)
        {
                 if (srxev.data.Equals("ALPHABET")) { return ElementOrder.ALPHABET; }
            else if (srxev.data.Equals("DEVICE")) { return ElementOrder.DEVICE; }
            else if (srxev.data.Equals("ELEMENT_NUMBER")) { return ElementOrder.ELEMENT_NUMBER; }
            else if (srxev.data.Equals("CONTENT")) { return ElementOrder.CONTENT; }

            return ElementOrder.DEVICE;
        }
    }

    /// <summary>
    /// Built with either a writer or a reader; the AddValue methods use only the writer, and Data
    /// and GetValue use only the reader.
    /// </summary>
    class SingleReportXmlSerialHelper
    {
        XmlWriter writer;
        XmlReader reader;

        /// <summary>
        /// Cache of the parsed settings, filled on the first read of data.
        /// </summary>
        Dictionary<string, string> dataContent = null;

        public SingleReportXmlSerialHelper(XmlWriter writer)
        {
            this.writer = writer;
        }
        public SingleReportXmlSerialHelper(XmlReader reader)
        {
            this.reader = reader;
        }

        public void AddValue(string name, string value)
        {
            // Line breaks are stored as a literal backslash-n so each value stays on one line.
            // The backslashes before an "n" or a line break are doubled first, so a text such as
            // C:\new keeps its backslash-n. readAll turns them back into real line breaks.
            writer.WriteElementString(name, value == null ? null : Regex.Replace(value, @"(\\*)(\n|n)", m => m.Groups[1].Value + m.Value.Replace("\n", "\\n")).Trim());
        }
        /// <summary>
        /// An ElementOrder outside the four named cases writes no element at all.
        /// </summary>
        public void AddValue(string name, ElementOrder value)
        {
            switch (value)
            {
                case ElementOrder.ALPHABET:
                    writer.WriteElementString(name, "ALPHABET");
                    break;

                case ElementOrder.DEVICE:
                    writer.WriteElementString(name, "DEVICE");
                    break;

                case ElementOrder.CONTENT:
                    writer.WriteElementString(name, "CONTENT");
                    break;

                case ElementOrder.ELEMENT_NUMBER:
                    writer.WriteElementString(name, "ELEMENT_NUMBER");
                    break;
            }
        }
        public void AddValue(string name, FileFormat value)
        {
                 if (value == FileFormat.UNKNOWN) { writer.WriteElementString(name, "UNKNOWN"); }
            else if (value == FileFormat.PDF) { writer.WriteElementString(name, "PDF"); }
        }
        public void AddValue(string name, int value) => writer.WriteElementString(name, $"{value}");
        public void AddValue(string name, long value) => writer.WriteElementString(name, $"{value}");
        /// <summary>
        /// bool formats as "True" or "False", which the case-insensitive read accepts; int, long
        /// and double format with the current culture.
        /// </summary>
        public void AddValue(string name, bool value) => writer.WriteElementString(name, $"{value}");
        public void AddValue(string name, double value) => writer.WriteElementString(name, $"{value}");
        /// <summary>
        /// A null array writes no element, so GetValue later finds no key and returns null.
        /// </summary>
        public void AddValue(string name, byte[] value)
        {
            if (value != null)
            { writer.WriteElementString(name, Convert.ToBase64String(value)); }
        }
        /// <summary>
        /// Writes left, top, right, bottom; the Margin cast and the Dictionary&lt;Alignment,
        /// int&gt; branch of GetValue both read that order.
        /// </summary>
        public void AddValue(string name, Margin value) => writer.WriteElementString(name, $"{value.Left},{value.Top},{value.Right},{value.Bottom}");
        /// <summary>
        /// Appends a comma after each symbol, then drops the last one, so Fe and Cu become "Fe,Cu".
        /// </summary>
        public void AddValue(string name, List<Element> value)
        {
            string symbolString = string.Empty;
            foreach (Element e in value)
            {
                symbolString += e.Symbol + ",";
            }

            // Remove trailing comma
            symbolString = symbolString.Substring(0, symbolString.Length - 1);

            writer.WriteElementString(name, symbolString);
        }
        public void AddValue(string name, Alignment value)
        {
                 if (value == Alignment.Top) { writer.WriteElementString(name, "Top"); }
            else if (value == Alignment.Bottom) { writer.WriteElementString(name, "Bottom"); }
            else if (value == Alignment.Left) { writer.WriteElementString(name, "Left"); }
            else if (value == Alignment.Right) { writer.WriteElementString(name, "Right"); }
            else if (value == Alignment.Center) { writer.WriteElementString(name, "Center"); }
        }

        public enum DataType
        {
            String,
            Int,
            Long,
            Bool,
            FileFormat,
            Side,
            SideMargins
        }

        /// <summary>
        /// Parses the whole reader on first access; every later access returns the same dictionary,
        /// so the reader is consumed only once.
        /// </summary>
        private Dictionary<string, string> data
        {
            get => dataContent ?? (dataContent = readAll());
        }

        public Dictionary<string, string> Data => data;
        private Dictionary<string, string> readAll()
        {
            var dictionary = new Dictionary<string, string>();

            // The reader must be positioned at a SingleReportSettings element, or ReadStartElement
            // throws; the loop ends at that element's closing tag.
            reader.ReadStartElement("SingleReportSettings");
            while (!reader.NodeType.Equals(XmlNodeType.EndElement))
            {
                var key = reader.Name.Replace("\n", "").Replace("\\n", "\n").Trim();
                string value = null;

                // Captured before ReadStartElement moves past the tag; a self-closing element such
                // as <Name/> has no end tag to consume and keeps a null value.
                bool isEmptyEntry = reader.IsEmptyElement;
                reader.ReadStartElement();
                if (reader.NodeType == XmlNodeType.Text)
                {
                    // Real line breaks are dropped first. Only the escaped ones written by
                    // AddValue become line breaks: a run of backslashes before an "n" is halved,
                    // and an odd run also ends in a line break, so the single backslash-n that
                    // older files wrote for a line break still reads as one.
                    value = Regex.Replace(reader.Value.Replace("\n", ""), @"(\\+)n", m => new string('\\', m.Groups[1].Length / 2) + (m.Groups[1].Length % 2 == 1 ? "\n" : "n"));
                    reader.Skip();
                }

                // Dictionary.Add throws on a repeated setting name, so each element name may occur
                // only once.
                dictionary.Add(key, value);

                // Consumes the closing tag of a non-empty element so the next pass starts at the
                // following setting.
                if (!isEmptyEntry && reader.NodeType == XmlNodeType.EndElement)
                { reader.ReadEndElement(); }
            }

            return dictionary;
        }
        /// <summary>
        /// Returns null when the name is absent, when the type is not one of the handled types, or
        /// when an enum text matches no known name; unlike the casts, there is no default enum
        /// value here.
        /// </summary>
        public object GetValue(string name, Type type)
        {
            if (!data.Where((a) => a.Key.Equals(name)).Any())
            { return null; }

            string value = data[name];
            if (type == typeof(string)) { return value; }
            else if (type == typeof(bool)) { return value.Trim().ToLower().Equals("true"); }
            else if (type == typeof(int)) { return int.Parse(value); }
            else if (type == typeof(double)) { return double.Parse(value); }
            else if (type == typeof(FileFormat))
            {
                     if (value.Equals("PDF")) { return FileFormat.PDF; }
                else if (value.Equals("UNKNOWN")) { return FileFormat.UNKNOWN; }
            }
            else if (type == typeof(Alignment))
            {
                     if (value.Equals("Left")) { return Alignment.Left; }
                else if (value.Equals("Right")) { return Alignment.Right; }
                else if (value.Equals("Top")) { return Alignment.Top; }
                else if (value.Equals("Bottom")) { return Alignment.Bottom; }
                else if (value.Equals("Center")) { return Alignment.Center; }
            }
            else if (type == typeof(List<Element>))
            {
                var list = new List<Element>();
                var symbols = value
                    .Replace(" ", "")
                    .Split(',');

                foreach (var symbol in symbols)
                {
                    var mathcingElement = Element.ElementSymbols.Where((sym) => sym == symbol).FirstOrDefault();
                    list.Add(new Element(mathcingElement));
                }

                return list;
            }
            else if (type == typeof(Dictionary<Alignment, int>))
            {
                var sides = value
                .Replace(" ", "")
                .Split(',')
                .Select((side) => int.Parse(side))
                .ToArray();

                return new Dictionary<Alignment, int>()
                {
                    { Alignment.Left, sides[0] },
                    { Alignment.Top, sides[1] },
                    { Alignment.Right, sides[2]},
                    { Alignment.Bottom, sides[3]}
                };
            }

            return null;
        }
    }
}
