using PdfSharp.Drawing;
using System.Collections;
using System.Collections.Generic;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Class to contain string data for table cells. Such a class is necessary for culture dependent re-building table data.
    /// </summary>
    public class TableRowStringCache
    {
        /// <summary>
        /// Takes a snapshot of the column names at construction. Columns added to the layout later
        /// have no cell here, so indexing them throws.
        /// </summary>
        public TableRowStringCache(TableLayout tableLayout) 
        {
            // Each cell starts with null text and a span of 1.
            Cells = new Dictionary<string, (string text, int span)>();

            foreach (DictionaryEntry entry in tableLayout.ColumnDefinitions)
            { Cells.Add((string)entry.Key, (null, 1)); }
        }

        public Dictionary<string, (string text, int span)> Cells { get; protected set; }
        /// <summary>
        /// Setting text keeps the cell's current span.
        /// </summary>
        public string this[string columnName] { get => Cells[columnName].text; set => Cells[columnName] = (value, Cells[columnName].span); }
        public void SetSpan(string columnName, int span)
        {
            Cells[columnName] = (Cells[columnName].text, span);
        }
        public int GetSpan(string columnName)
        {
            return Cells[columnName].span;
        }
    }
}
