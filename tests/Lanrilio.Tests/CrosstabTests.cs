/*
 * Builds a two-column crosstab of name and value tuples and checks the tab-separated text produced
 * for its rows.
 */
using Lanrilio.CrosstabFormatters;
using Xunit;

namespace Lanrilio.Tests
{
    public class CrosstabTests
    {
        [Fact]
        public void TsvFormatterWritesOneLineARowWithFormattedCells()
        {
            var crosstab = new Crosstab<(string Name, double Value)>();
            crosstab.AddColumn("Name", (s) => s.Name);
            // Boxing the value as IFormattable lets the "0.00" format apply, so 2 becomes 2.00.
            crosstab.AddColumn("Value", (s) => (System.IFormattable)s.Value, "", "0.00");
            crosstab.AddRow(("Fe", 1.5));
            crosstab.AddRow(("Cu", 2));

            string text = new TsvFormatter { EndOfLine = "\n" }.GetText(crosstab);

            // Titles do not appear in the text, and no end of line follows the last row.
            Assert.Equal("Fe\t1.50\nCu\t2.00", text);
            Assert.Equal(new[] { "Name", "Value" }, crosstab.ColumnTitles);
        }
    }
}
