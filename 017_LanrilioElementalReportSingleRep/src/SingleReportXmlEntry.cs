/*
 * Pairs a setting name with its raw text; the string passes through the implicit conversion so
 * typed casts can read it.
 */
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public class SingleReportXmlEntry
    {
        public SingleReportXmlEntry(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public SingleReportXmlEntryValue Value { get; set; }
    }
}
