/*
 * Builds a table from source objects: each column holds a delegate that extracts one value from a
 * source, and each row wraps one source. A cell's content is computed once, when the column or row
 * that completes it is added, and stored in a dictionary keyed by column and row index. Columns
 * and rows can therefore be added in any order and every pair still gets one cell. Callers read
 * cells by index, by row, or one after another through a row-major cursor. Null extracted values
 * become cells that print the column's replacement text; other values are formatted with the
 * column's format string and the table's FormatProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrilio
{
	public class Crosstab<Tsource>
	{
		/// <summary>
		/// Keyed by (column, row) index pairs; both add paths fill in every pair they complete, so
		/// after successful adds the keys form a full NumberOfColumns by NumberOfRows grid.
		/// </summary>
		private Dictionary<(int ColumnIndex, int RowIndex), ICell> cells;
		private List<Column> columns;
		private List<Row> rows;

		/// <summary>
		/// Cursor position for GetCellAndAdvanceCursor, independent of reads by index.
		/// </summary>
		private int currentColumn;
		private int currentRow;

		public Crosstab()
		{
			this.cells = new Dictionary<(int columnIndex, int rowIndex), ICell>();
			this.columns = new List<Column>();
			this.rows = new List<Row>();
			// The invariant culture is the default, so numbers format the same on every machine
			// unless another provider is given.
			this.FormatProvider = CultureInfo.InvariantCulture;

			this.currentColumn = 0;
			this.currentRow = 0;
		}

		public Crosstab(IFormatProvider formatProvider) : this()
		{
			this.FormatProvider = formatProvider;
		}

		public IFormatProvider FormatProvider { get; set; }

		public int NumberOfColumns
		{
			get { return this.columns.Count; }
		}

		public int NumberOfRows
		{
			get { return this.rows.Count; }
		}

		public IEnumerable<string> ColumnTitles
		{
			get { return this.columns.Select((Column column) => column.Title).AsEnumerable(); }
		}

		public string this[int columnIndex]
		{
			get { return this.columns[columnIndex].Title; }
		}

		public ICell this[int columnIndex, int rowIndex]
		{
			// Throws KeyNotFoundException for a pair outside the grid rather than returning null.
			get { return this.cells[(columnIndex, rowIndex)]; }
		}

		public void AddColumn(string title, Func<Tsource, IFormattable> getContentFromSource, string nullValueReplacement = "", string formatString = null)
		{
			// Titles are compared case-sensitively with Equals, so "Total" and "total" may
			// coexist.
			this.throwIfTitleNotUnique(title);

			this.addColumnAndCreateCells(new FormattableContentColumn(title, this, getContentFromSource, nullValueReplacement, formatString));
		}

		public void AddColumn(string title, Func<Tsource, string> getContentFromSource, string nullValueReplacement = "")
		{
			this.throwIfTitleNotUnique(title);

			this.addColumnAndCreateCells(new StringContentColumn(title, this, getContentFromSource, nullValueReplacement, null));
		}

		/// <summary>
		/// A null source is rejected by the Row constructor before anything is added.
		/// </summary>
		public void AddRow(Tsource source)
		{
			Row row = new Row(source, this);

			this.addRowAndCreateCells(row);
		}

		/// <summary>
		/// Rows are added one at a time, so a null source partway through leaves the earlier rows
		/// in the table.
		/// </summary>
		public void AddRows(IEnumerable<Tsource> sourceCollection)
		{
			foreach (Tsource source in sourceCollection)
				this.AddRow(source);
		}

		public void ResetCursor()
		{
			this.currentColumn = 0;
			this.currentRow = 0;
		}

		/// <summary>
		/// Returns the cell at the cursor and moves left to right, wrapping to the next row after
		/// the last column. With two columns, (0,0) is returned and the cursor moves to (1,0); then
		/// (1,0) is returned, the column reaches 2, isLastCellInRow is true and the cursor moves to
		/// (0,1). Past the last row it returns false and cell is null.
		/// </summary>
		public bool GetCellAndAdvanceCursor(out ICell cell, out bool isLastCellInRow)
		{
			bool cellFound = this.cells.TryGetValue((this.currentColumn, this.currentRow), out cell);

			this.currentColumn++;
			// With no columns every call reports the end of a row and only advances the row.
			isLastCellInRow = this.currentColumn >= this.columns.Count;

			if (isLastCellInRow)
			{
				this.currentColumn = 0;
				this.currentRow++;
			}

			return cellFound;
		}

		public IEnumerable<ICell> GetRow(int rowIndex)
		{
			// Scans all cells on each call, so the cost grows with the whole table; an index with
			// no row yields an empty sequence.
			return this.cells
				.Where(keyValuePair => keyValuePair.Key.RowIndex == rowIndex)
				.OrderBy(keyValuePair => keyValuePair.Key.ColumnIndex)
				.Select(keyValuePair => keyValuePair.Value)
				.AsEnumerable();
		}

		private void addColumnAndCreateCells(Column column)
		{
			// The new column's cells are computed now for every existing row; rows added later get
			// theirs in addRowAndCreateCells.
			int columnIndex = this.columns.Count;

			this.columns.Add(column);

			for (int row = 0; row < this.rows.Count; row++)
				this.createAndAddCell(column, columnIndex, this.rows[row], row);
		}

		private void addRowAndCreateCells(Row row)
		{
			int rowIndex = this.rows.Count;

			this.rows.Add(row);

			for (int column = 0; column < this.columns.Count; column++)
				this.createAndAddCell(this.columns[column], column, row, rowIndex);
		}

		private void createAndAddCell(Column column, int columnIndex, Row row, int rowIndex)
		{
			// A second cell at the same pair throws instead of replacing the first.
			this.throwIfCellNotFree(columnIndex, rowIndex);
			this.cells.Add((columnIndex, rowIndex), column.GetCell(row));
		}

		private void throwIfTitleNotUnique(string title)
		{
			if (this.columns.Any(column => column.Title.Equals(title)))
				throw new ArgumentException($"This column with this title already exists in the table.");
		}

		private void throwIfCellNotFree(int columnIndex, int rowIndex)
		{
			if (this.cells.ContainsKey((columnIndex, rowIndex)))
				throw new ArgumentException($"Cell position is already occupied.");
		}

		/// <summary>
		/// Wraps one source object; the content is extracted from it only once, in Column.GetCell.
		/// </summary>
		private class Row
		{
			protected readonly Crosstab<Tsource> table;

			public Row(Tsource source, Crosstab<Tsource> table)
			{
				if (source == null)
					throw new ArgumentNullException(nameof(source));

				this.Source = source;
				this.table = table ?? throw new ArgumentNullException(nameof(table));
			}

			public Tsource Source { get; }
		}

		public interface ICell
		{
			object Content { get; }

			string GetContentAsString();
		}

		private abstract class Cell : ICell
		{
			protected readonly Row row;
			protected readonly Column column;
			protected readonly Crosstab<Tsource> table;

			protected Cell(Crosstab<Tsource> table, Row row, Column column)
			{
				this.table = table ?? throw new ArgumentNullException("table");
				this.row = row ?? throw new ArgumentNullException("row");
				this.column = column ?? throw new ArgumentNullException("column");
			}

			public object Content { get; protected set; }

			public abstract string GetContentAsString();
		}

		/// <summary>
		/// Stands in for a null extracted value: Content is null and the text is the column's
		/// NullValueReplacement.
		/// </summary>
		private sealed class NoContentCell : Cell
		{
			public NoContentCell(Crosstab<Tsource> table, Row row, Column column) : base(table, row, column)
			{
				this.Content = null;
			}

			public override string GetContentAsString()
			{
				return this.column.NullValueReplacement;
			}
		}

		private sealed class FormattableContentCell : Cell
		{
			internal FormattableContentCell(IFormattable content, Crosstab<Tsource> table, Row row, Column column) : base(table, row, column)
			{
				this.Content = content ?? throw new ArgumentNullException("content");
			}

			public override string GetContentAsString()
			{
				// Formatting happens on each call, so changing FormatProvider after rows were
				// added changes the text of existing cells; e.g. 1.5 with format "F2" gives "1.50"
				// under the invariant culture.
				return ((IFormattable)this.Content)?.ToString(this.column.FormatString, this.table.FormatProvider) ?? this.column.NullValueReplacement;
			}
		}

		private sealed class StringContentCell : Cell
		{
			internal StringContentCell(string content, Crosstab<Tsource> table, Row row, Column column) : base(table, row, column)
			{
				this.Content = content ?? throw new ArgumentNullException("content");
			}

			public override string GetContentAsString()
			{
				return (string)Content ?? this.column.NullValueReplacement;
			}
		}

		private abstract class Column
		{
			protected readonly Crosstab<Tsource> table;

			/// <summary>
			/// Title must contain non-whitespace text and nullValueReplacement must be non-null;
			/// FormatString may be null, which asks IFormattable for its general format.
			/// </summary>
			protected Column(string title, Crosstab<Tsource> table, string nullValueReplacement = "", string formatString = null)
			{
				this.table = table ?? throw new ArgumentNullException(nameof(table));

				if (string.IsNullOrWhiteSpace(title))
					throw new ArgumentException("message", nameof(title));

				this.Title = title;
				this.NullValueReplacement = nullValueReplacement ?? throw new ArgumentNullException(nameof(nullValueReplacement));
				this.FormatString = formatString;
			}

			public string Title { get; }
			public string NullValueReplacement { get; }
			public string FormatString { get; }

			public abstract Cell GetCell(Row row);
		}

		private sealed class FormattableContentColumn : Column
		{
			private readonly Func<Tsource, IFormattable> getContentFromSource;

			public FormattableContentColumn(string title, Crosstab<Tsource> table, Func<Tsource, IFormattable> getContentFromSource, string nullValueReplacement, string formatString) : base(title, table, nullValueReplacement, formatString)
			{
				this.getContentFromSource = getContentFromSource;
			}

			/// <summary>
			/// Calls the extractor once per row and picks the cell type from the result: null gives
			/// a NoContentCell, anything else a FormattableContentCell.
			/// </summary>
			public override Cell GetCell(Row row)
			{
				IFormattable content = this.getContentFromSource(row.Source);

				if (content == null)
					return new NoContentCell(this.table, row, this);
				else
					return new FormattableContentCell(content, this.table, row, this);
			}
		}

		private sealed class StringContentColumn : Column
		{
			private readonly Func<Tsource, string> getContentFromSource;

			public StringContentColumn(string title, Crosstab<Tsource> table, Func<Tsource, string> getContentFromSource, string nullValueReplacement, string formatString) : base(title, table, nullValueReplacement, formatString)
			{
				this.getContentFromSource = getContentFromSource;
			}

			public override Cell GetCell(Row row)
			{
				// Makes the same choice as the formattable column; string cells never use
				// FormatString.
				string content = this.getContentFromSource(row.Source);

				if (content == null)
					return new NoContentCell(this.table, row, this);
				else
					return new StringContentCell(content, this.table, row, this);
			}
		}
	}
}
