/*
 * Holds the readings for one report table together with two column lists, Columns and Group, all
 * created empty so callers can add to them directly.
 */
using Lanrilio.Elemental.Generalized;
using System.Collections.Generic;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class ReadingDataTable
    {
        public ReadingDataTable ()
        {
            Content = new List<Reading> ();
            Columns = new List<Column> ();
            Group = new List<Column> ();
        }

        public List<Column> Group { get; set; }

        public List<Column> Columns { get; set; }

        public List<Reading> Content { get; set; }
    }
}
