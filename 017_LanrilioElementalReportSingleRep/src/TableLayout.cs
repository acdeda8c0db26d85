/*
 * Lays out table columns horizontally for PdfSharp drawing. Columns keep their insertion order in
 * an OrderedDictionary of name to width, and every position comes from walking that order from
 * StartX plus SideInset, adding each width and one CellSpacing between neighbours. Widths can be
 * grown to fit content with SetWidthIfLarger and then scaled together to MaxWidth with
 * AdjustColumnsToFitWidth. The Draw methods then place text left, right or centered within a
 * column or a span of columns.
 */
using PdfSharp.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public class TableLayout
    {
        public TableLayout()
        {
            ColumnDefinitions = new OrderedDictionary();

            StartX = 0;
            MaxWidth = 0;
            SideInset = 0;
            CellSpacing = 0;
        }

        public double StartX { get; set; }
        public double MaxWidth { get; set; }
        /// <summary>
        /// Example: SideInset 5, CellSpacing 2 and widths 10, 20, 30 give 2*5 + 2*2 + 60 = 74.
        /// </summary>
        public double ActualWidth => 2 * SideInset + (ColumnDefinitions.Count - 1) * CellSpacing + ColumnDefinitions.Values.Cast<double>().Sum();
        public double SideInset { get; set; }
        public double CellSpacing { get; set; }
        /// <summary>
        /// Values are boxed doubles; AddColumn and the indexer store doubles, and every reader
        /// casts back with (double).
        /// </summary>
        public OrderedDictionary ColumnDefinitions { get; protected set; }

        public double this[string columnName]
        {
            get => (double)ColumnDefinitions[columnName];
            set => ColumnDefinitions[columnName] = value;
        }

        public void AddColumn(string name, double width = 0)
        {
            ColumnDefinitions.Add(name, width);
        }

        /// <summary>
        /// Scales every column by one factor so that ActualWidth equals MaxWidth: with the example
        /// widths and MaxWidth 134, the factor is (134 - 10 - 4) / 60 = 2, giving 20, 40, 60.
        /// </summary>
        public void AdjustColumnsToFitWidth()
        {
            double actWidth = ColumnDefinitions.Values.Cast<double>().Sum();
            double adjust = (MaxWidth - 2 * SideInset - (ColumnDefinitions.Count - 1) * CellSpacing) / actWidth;

            var newColumnDefinitions = new OrderedDictionary();
            foreach (DictionaryEntry entry in ColumnDefinitions)
            {
                newColumnDefinitions.Add(entry.Key, (double)entry.Value * adjust);

            }
            // The collection is replaced rather than edited, so anything holding the old
            // ColumnDefinitions keeps the unscaled widths.
            ColumnDefinitions = newColumnDefinitions;
        }
        public double GetColumnWidth(string columnName)
        {
            return (double)ColumnDefinitions[columnName];
        }
        /// <summary>
        /// With StartX 0 and the example columns, the starts are 5, 17 and 39; a name that is not
        /// present throws ArgumentException.
        /// </summary>
        public double GetColumnStartPosition(string columnName)
        {
            double pos = StartX + SideInset;
            foreach (DictionaryEntry entry in ColumnDefinitions)
            {
                if (entry.Key.Equals(columnName))
                { return pos; }

                pos += (double)entry.Value + CellSpacing;
            }

            throw new ArgumentException($"Column {columnName} not found!");
        }
        /// <summary>
        /// An end is its column's start plus its width: 15, 37 and 69 in the example.
        /// </summary>
        public double GetColumnEndPosition(string columnName)
        {
            double pos = StartX + SideInset;
            foreach (DictionaryEntry entry in ColumnDefinitions)
            {
                pos += (double)entry.Value;

                if (entry.Key.Equals(columnName))
                { return pos; }

                pos += CellSpacing;
            }

            throw new ArgumentException($"Column {columnName} not found!");
        }
        /// <summary>
        /// Columns before the span add width plus spacing to pos, spanned columns add only their
        /// widths, and later columns are skipped. Spanning the second and third example columns
        /// gives pos 17, width 50 and center 42.
        /// </summary>
        public double GetColumnCenterPosition(string columnName, int columnSpan = 1)
        {
            if (!ColumnDefinitions.Contains(columnName))
            { throw new ArgumentException($"Column {columnName} not found!"); }

            double pos = StartX + SideInset;
            double width = 0;

            string[] span = new string[columnSpan];
            span[0] = columnName;
            var startIndex = ColumnDefinitions.IndexOf(columnName);
            // A span running past the last column is clipped to it.
            var stopIndex = startIndex + columnSpan - 1;
            if (columnSpan > 1)
            {
                if (stopIndex >= ColumnDefinitions.Count)
                { stopIndex = ColumnDefinitions.Count - 1; }

                for (int i = startIndex; i <= stopIndex; i++)
                {
                    span[i - startIndex] = (string)ColumnDefinitions.KeyOf(i);
                }
            }

            foreach (DictionaryEntry entry in ColumnDefinitions)
            {
                if (span.Contains((string)entry.Key))
                {
                    width += (double)entry.Value;
                    continue;
                }
                if (ColumnDefinitions.IndexOf(entry.Key) > stopIndex)
                { continue; }


                pos += (double)entry.Value + CellSpacing;
            }

            return pos + width / 2;
        }

        public void SetWidthIfLarger(string columnName, double width)
        {
            ColumnDefinitions[columnName] = Math.Max((double)ColumnDefinitions[columnName], width);
        }
        /// <summary>
        /// Grows a span until its summed widths, not counting spacing, reach width. The shortfall
        /// is spread by raising narrower columns to a common width, lowered by the average excess
        /// of the wider ones. Widths 10 and 40 asked for 60 give 60/2 = 30, an excess of 10/2 = 5,
        /// so 25: the first column becomes 25 and the second keeps 40.
        /// </summary>
        public void SetWidthIfLarger(string columnName, int columnSpan, double width)
        {
            if (columnSpan <= 1)
            {
                SetWidthIfLarger(columnName, width);
                return;
            }

            var startIndex = ColumnDefinitions.IndexOf(columnName);
            // Clips the span to the columns that exist from startIndex onward.
            if (startIndex + columnSpan > ColumnDefinitions.Count - 1)
            { columnSpan = ColumnDefinitions.Count - startIndex; }

            double cumulatedWidth = (double)ColumnDefinitions[columnName];
            for (int i = startIndex + 1; i < startIndex + columnSpan; i++)
            { cumulatedWidth += (double)ColumnDefinitions[i]; }

            if (cumulatedWidth < width)
            {
                double newWidth = width / columnSpan;
                double averager = 0;

                for (int i = startIndex; i < startIndex + columnSpan; i++)
                { if ((double)ColumnDefinitions[i] > newWidth) { averager += (double)ColumnDefinitions[i] - newWidth; } }
                averager /= columnSpan;
                newWidth -= averager;

                for (int i = startIndex; i < startIndex + columnSpan; i++)
                { if ((double)ColumnDefinitions[i] < newWidth) { ColumnDefinitions[i] = newWidth; } }
            }
        }

        /// <summary>
        /// Empty text or an unknown column draws nothing rather than throwing.
        /// </summary>
        public void DrawStringLeft(string value, string columnName, double yPosition, XGraphics gfx, XFont font, XBrush brush)
        {
            if (string.IsNullOrEmpty(value))
            { return; }

            if (!ColumnDefinitions.Contains(columnName))
            { return; }

            gfx.DrawString(value, font, brush, GetColumnStartPosition(columnName), yPosition);
        }
        public void DrawStringRight(string value, string columnName, double yPosition, XGraphics gfx, XFont font, XBrush brush, int columnSpan = 1)
        {
            if (string.IsNullOrEmpty(value))
            { return; }

            if (!ColumnDefinitions.Contains(columnName))
            { return; }

            double width;
            // Text containing Environment.NewLine is measured with MeasureMultilineString instead
            // of MeasureString.
            if (value.Contains(Environment.NewLine))
            { width = gfx.MeasureMultilineString(value, font).Width; }
            else
            { width = gfx.MeasureString(value, font).Width; }

            // With a span, the text is right-aligned to the end of the last spanned column; text
            // 20 wide ending at the third example column is drawn at x = 69 - 20 = 49.
            if (columnSpan > 1)
            {
                var startIndex = ColumnDefinitions.IndexOf(columnName);
                var stopIndex = startIndex + columnSpan - 1;
                if (stopIndex >= ColumnDefinitions.Count)
                { stopIndex = ColumnDefinitions.Count - 1; }

                columnName = (string)ColumnDefinitions.KeyOf(stopIndex);
            }

            gfx.DrawString(value, font, brush, GetColumnEndPosition(columnName) - width, yPosition);
        }
        public void DrawStringCenter(string value, string columnName, double yPosition, XGraphics gfx, XFont font, XBrush brush, int columnSpan = 1)
        {
            if (string.IsNullOrEmpty(value))
            { return; }

            if (!ColumnDefinitions.Contains(columnName))
            { return; }

            double width;
            if (value.Contains(Environment.NewLine))
            { width = gfx.MeasureMultilineString(value, font).Width; }
            else
            { width = gfx.MeasureString(value, font).Width; }
            // The left edge is the span's center minus half the measured width.
            gfx.DrawString(value, font, brush, GetColumnCenterPosition(columnName, columnSpan) - width / 2, yPosition);
        }
    }
}
