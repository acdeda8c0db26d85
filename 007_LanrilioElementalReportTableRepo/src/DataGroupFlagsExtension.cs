/*
 * Turns a combined set of data group flags into a list of single flags in a fixed order, for
 * callers that handle them one at a time.
 */
using System.Collections.Generic;

namespace Lanrilio.Elemental.Report.TableReport
{
    public static class DataGroupFlagsExtension
    {
        // Defines the order in which the flags will appear organized.
        public static List<DataGroupFlags> ToOrganizedList(this DataGroupFlags self)
        {
            List<DataGroupFlags> result = new List<DataGroupFlags>();

            // Each flag is tested on its own and appended, so the order comes from these checks,
            // not from how the flags were combined; Date|Serialnumber gives [Serialnumber, Date].
            // Flags not tested here never appear in the result.
            if (self.HasFlag(DataGroupFlags.ReadingNumber)) result.Add(DataGroupFlags.ReadingNumber);
            if (self.HasFlag(DataGroupFlags.Serialnumber)) result.Add(DataGroupFlags.Serialnumber);
            if (self.HasFlag(DataGroupFlags.Mode)) result.Add(DataGroupFlags.Mode);
            if (self.HasFlag(DataGroupFlags.Date)) result.Add(DataGroupFlags.Date);
            if (self.HasFlag(DataGroupFlags.Time)) result.Add(DataGroupFlags.Time);
            if (self.HasFlag(DataGroupFlags.Unit)) result.Add(DataGroupFlags.Unit);
            if (self.HasFlag(DataGroupFlags.Material)) result.Add(DataGroupFlags.Material);
            if (self.HasFlag(DataGroupFlags.TestResult)) result.Add(DataGroupFlags.TestResult);
            if (self.HasFlag(DataGroupFlags.Matrix)) result.Add(DataGroupFlags.Matrix);

            return result;
        }
    }
}
