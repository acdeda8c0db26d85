/*
 * Writes a crosstab as delimited text. There is an optional header line of column titles, then one
 * line per row of cells. Cells are joined with Separator, lines are joined with EndOfLine, and
 * each cell is wrapped in delimiters only when needed or when forced. The settings round-trip
 * through ISerializable under fixed key names, and Copy duplicates every setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.CrosstabFormatters;
using Lanrilio.Extentions;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	[Serializable()]
	public class DelimitedTextCrossTabFormatter : ITextFormatter, ISerializable {

		public string EndOfLine { get; set; } = Environment.NewLine;
		public string Separator { get; set; } = ",";
		public bool UseDelimiters { get; set; } = true;
		public string DelimiterStart { get; set; } = "\"";
		public string DelimiterEnd { get; set; } = "\"";
		public bool IsTitleIncluded { get; set; } = true;

		public DelimitedTextCrossTabFormatter() : base() { }

		/// <summary>
		/// Deserialization constructor. Unknown keys are ignored and missing keys keep the
		/// initializer defaults, so older or partial data still loads.
		/// </summary>
		public DelimitedTextCrossTabFormatter(SerializationInfo info, StreamingContext context) {
			foreach (SerializationEntry entry in info) {
				switch (entry.Name) {
					case "AlwaysUseDelimiters":
						AlwaysUseDelimiters = (bool)entry.Value;
						break;
					case "DelimiterEnd":
						DelimiterEnd = (string)entry.Value;
						break;
					case "DelimiterStart":
						DelimiterStart = (string)entry.Value;
						break;
					case "EndOfLine":
						EndOfLine = (string)entry.Value;
						break;
					case "IsTitleIncluded":
						IsTitleIncluded = (bool)entry.Value;
						break;
					case "Separator":
						Separator = (string)entry.Value;
						break;
					case "UseDelimiters":
						UseDelimiters = (bool)entry.Value;
						break;
					default:
						break;
				}
			}

		}

		/// <summary>
		/// When true, every cell is wrapped in delimiters, not only cells that contain special
		/// characters. This takes effect only while UseDelimiters is true.
		/// </summary>
		public bool AlwaysUseDelimiters { get; set; } = false;


		public string GetText<Tsource>(Crosstab<Tsource> crosstab) {
			var content = new List<string>();
			var lines = new List<string>();
			// The cursor is reset first, so repeated calls always start from the first cell.
			crosstab.ResetCursor();

			// No header line is written when titles are disabled or the crosstab has none.
			if (IsTitleIncluded && crosstab.ColumnTitles.Any()) {
				foreach (string title in crosstab.ColumnTitles) {
					content.Add(applyTextDelimiters(title));
				}
				lines.Add(content.ConcatAsString(Separator));
				content.Clear();
			}


			Crosstab<Tsource>.ICell cell;
			bool isLastCellInRow;
			// Cells build up the current line until the cursor reports the row's last cell; the
			// line is then joined with Separator and the buffer is cleared for the next row.
			while (crosstab.GetCellAndAdvanceCursor(out cell, out isLastCellInRow)) {
				content.Add(applyTextDelimiters(cell.GetContentAsString()));
				if (isLastCellInRow) {
					lines.Add(content.ConcatAsString(Separator));
					content.Clear();
				}
			}

			return lines.ConcatAsString(EndOfLine);
		}

		public DelimitedTextCrossTabFormatter Copy() {
			return new DelimitedTextCrossTabFormatter() {
				AlwaysUseDelimiters = this.AlwaysUseDelimiters,
				DelimiterEnd = this.DelimiterEnd,
				DelimiterStart = this.DelimiterStart,
				EndOfLine = this.EndOfLine,
				IsTitleIncluded = this.IsTitleIncluded,
				Separator = this.Separator,
				UseDelimiters = this.UseDelimiters
			};
		}

		/// <summary>
		/// Returns null as an empty field. With default quotes, say "hi" becomes "say ""hi""" and
		/// a,b becomes "a,b". Only DelimiterEnd is doubled inside the text.
		/// </summary>
		private string applyTextDelimiters(string text) {
			if (text == null) {
				text = string.Empty;
			}
			if (this.UseDelimiters) {
				if (this.AlwaysUseDelimiters ||
					text.Contains(this.DelimiterStart) ||
					text.Contains(this.DelimiterEnd) ||
					text.Contains(Separator) ||
					text.Contains(EndOfLine) ||
					text.Contains("\n") ||
					text.Contains("\r")) {
					text = text.Replace(this.DelimiterEnd, this.DelimiterEnd + this.DelimiterEnd);
					return this.DelimiterStart + text + this.DelimiterEnd;
				}
			}
			return text;
		}

		/// <summary>
		/// These key names must match the case labels in the deserialization constructor, or the
		/// values are silently dropped on load.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("AlwaysUseDelimiters", AlwaysUseDelimiters);
			info.AddValue("DelimiterStart", DelimiterStart);
			info.AddValue("DelimiterEnd", DelimiterEnd);
			info.AddValue("EndOfLine", EndOfLine);
			info.AddValue("IsTitleIncluded", IsTitleIncluded);
			info.AddValue("Separator", Separator);
			info.AddValue("UseDelimiters", UseDelimiters);
		}
	}


}
