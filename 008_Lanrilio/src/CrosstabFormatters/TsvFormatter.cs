/*
 * Renders a crosstab as tab-separated text by walking its cell cursor from a reset position,
 * joining each row's cells with tabs and the rows with EndOfLine.
 */
using System;
using System.Collections.Generic;

namespace Lanrilio.CrosstabFormatters
{
    public class TsvFormatter : ITextFormatter
    {
        public TsvFormatter()
        {
            //Defaults
            TabReplacement = "    ";

            EndOfLine = Environment.NewLine;
        }

        /// <summary>
        /// Tabs inside cell content are swapped for this text so they cannot be read as column
        /// breaks.
        /// </summary>
        public string TabReplacement { get; set; }

        public string EndOfLine { get; set; }

        public string GetText<Tsource>(Crosstab<Tsource> crosstab)
        {
            List<string> row = new List<string>();
            List<string> output = new List<string>();

            crosstab.ResetCursor();

            while (crosstab.GetCellAndAdvanceCursor(out var cell, out var newline))
            {
                // Null content stays null, and string.Join writes it as an empty field.
                row.Add(cell.GetContentAsString()?.Replace("\t", TabReplacement));

                if (newline)
                {
                    // A row is written out only when the cursor reports a line end, and the buffer
                    // is then cleared for the next row.
                    output.Add(string.Join("\t", row));
                    row.Clear();
                }
            }

            // Rows are separated, not terminated, so the text has no trailing EndOfLine.
            return string.Join(EndOfLine, output);
        }
    }
}
