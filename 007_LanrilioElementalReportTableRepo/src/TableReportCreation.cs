/*
 * Renders readings as a PDF table report with PDFsharp and, in preview mode, also turns each
 * finished page into a WPF bitmap. GenerateReport resets all drawing state in initializeData and
 * turns the readings into grouped tables in organizeData. It then draws the header, each table,
 * and the closing text and image, and last the page footers, which need the total page count. The
 * current page, graphics, text formatter, cursor and fonts live in fields that newPage and
 * createDrawGfxForPreview swap out. A preview run counts as canceled once another thread becomes
 * TableReportBuilder.lastThread, and a full run once isStoppingReportGeneration is set;
 * executeIfActive then skips the drawing calls.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using NLog;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = PdfSharp.Drawing.XColor;
using Point = PdfSharp.Drawing.XPoint;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace Lanrilio.Elemental.Report.TableReport
{
	/// <summary>
	/// Contains all required methods to create a report
	/// </summary>
	public class TableReportCreation
	{
		#region Constructors
		/// <summary>
		/// Keeps the builder so that preview-page and completion events can be raised through it.
		/// </summary>
		internal TableReportCreation(TableReportBuilder tableReportBuilder)
		{
			this.tableReportBuilder = tableReportBuilder;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a list of report previews and sets additional report generation parameters
		/// </summary>
		/// <param name="settings">Report settings</param>
		/// <param name="readings">Array of readings selected for report generation</param>
		/// <param name="progress">The report generation progress reporter</param>
		internal void GenerateReportPreviews(TableReportSettings settings, Reading[] readings, Progress progress = null)
		{
			// Stored on the instance so that returnPreviewPage can pass it along with each
			// preview-page event.
			this.progress = progress;
			// threadLock comes from TableReportBuilder's static state, so generations from every
			// instance run one at a time.
			lock (threadLock)
			{
				GenerateReport(settings, readings, true, progress);
				// If another thread has become lastThread in the meantime, the pages collected by
				// this run are stale, so the shared preview dictionary is emptied.
				if (lastThread != Thread.CurrentThread)
				{
					previewDictionary.Clear();
				}
			}
		}
		#endregion
		#region Internal Methods
		/// <summary>
		/// Loads report settings and readings, initializes report data and styles, draws the report and returns it as a PDF document
		/// </summary>
		/// <param name="settings">Report settings</param>
		/// <param name="readings">Array of readings selected for report generation</param>
		/// <param name="isPreview">If true the report creation session is for preview purposes, else for actual report generation</param>
		/// <param name="progress">The report generation progress reporter</param>
		/// <returns></returns>
		internal PdfDocument GenerateReport(TableReportSettings settings, Reading[] readings, bool isPreview = false, Progress progress = null)
		{
			// Numbers the trace messages so the log shows how far generation got.
			int i = 1;
			try
			{
				logger.Trace("Generating Report.");
				logger.Trace($"{i++}. Initialize Data.");
				this.settings = settings;
				isPreviewThread = isPreview;
				// initializeData has to run before the empty check so that a document exists to
				// return; with no readings, that document has no pages.
				initializeData();
				if (readings.Length < 1)
				{
					logger.Trace($"{i++}. No readings selected. Cancelling report generation.");
					return document;
				}
				logger.Trace($"{i++}. Organize Data.");
				organizeData(readings);
				logger.Trace($"{i++}. Create Page.");
				newPage();
				logger.Trace($"{i++}. Draw Header.");
				drawHeader();
				logger.Trace($"{i++}. Draw Tables.");
				foreach (ReadingDataTable table in readingDataTables)
				{
					drawTable(table);
				}
				logger.Trace($"{i++}. Draw Document Footer.");
				drawDocumentFooter();
				logger.Trace($"{i++}. Return Preview.");
				// The last page never reaches a page break, so it is finished and handed to the
				// preview here.
				returnPreviewPage();
				// A canceled run returns at this point, so it gets no page footers and raises no
				// completion event.
				lock (cancelationLock)
				{
					if (isCanceled)
					{
						logger.Trace($"{i++}. Report generation cancelled.");
						return document;
					}
				}

				// Page footers show "page x of n", and n is only known now; preview pages already
				// got a provisional footer with "*" as the total.
				if(!isPreview)
				{
					logger.Trace($"{i++}. Draw Page Footer.");
					drawPageFooter();
				}
				logger.Trace($"{i++}. Complete Preview.");
				// Raised for full runs as well as previews, as long as the run was not canceled.
				tableReportBuilder.InvokePreviewComplete(this, new EventArgs());
				logger.Trace("Created Report.");
				return document;
			}
			finally
			{
				// The document is closed on every path, including the early returns and
				// exceptions, so callers always receive a closed document.
				document.Close();
			}
		}

		private void organizeData(Reading[] readings)
		{
			// Collects the grouping columns, each a header name and a function that maps a reading
			// to its group value; the resulting table starts with all readings.
			ReadingDataTable table = new ReadingDataTable();
			List<Column> columns = new List<Column>();

			#region Add group specific to settings
			logger.Trace("Adding user data groups.");
			// User-data groups come first, in settings order; a reading without that entry yields
			// an empty string.
			foreach (string groupName in settings.UserDataGroups)
			{
				logger.Trace($"Adding field '{groupName}' to data groups.");
				columns.Add(new Column(groupName, rd =>
				{
					rd.UserData.TryGetEntry(groupName, out var value);
					return value?.Value?.ToString() ?? string.Empty;
				}));
			}

			logger.Trace("Adding data groups.");
			foreach (var field in settings.DataContent)
			{
				// Only fields whose flag is set in settings.DataGroups become columns; the column
				// order follows settings.DataContent.
				if (!settings.DataGroups.HasFlag(field))
				{
					logger.Trace($"'{field}' already in data groups. Skipping.");
					continue;
				}
				logger.Trace($"Adding '{field}' to data groups.");
				switch (field)
				{
					case DataGroupFlags.Material:
						columns.Add(new Column(localizationFormatter.GetStringResource("material"), rd => rd.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var value) ? value.Value as string : string.Empty));
						break;
					case DataGroupFlags.Serialnumber:
						columns.Add(new Column(localizationFormatter.GetStringResource("serialNumber"), rd => rd.DeviceTypeWithSerialNumber));
						break;
					case DataGroupFlags.TestResult:
						columns.Add(new Column(localizationFormatter.GetStringResource("result"), rd =>
														{
															if (!rd.Data.TryGetEntry(DataEntryId.TEST_RESULT, out var entry))
															{
																return string.Empty;
															}

															// Pass/fail readings get a localized pass/fail text
															// in the first formatter culture; others get a
															// symbol, a space and the localized result in
															// mainCultureInfo.
															return rd.Flags.HasFlag(Reading.ReadingFlags.PASS_FAIL)
																? TestResultLocalization.GetLocalizedPassFailResult((Reading.TestResult)entry.Value, localizationFormatter.Cultures[0])
																: $"{TestResultLocalization.GetTestResultSymbol((Reading.TestResult)entry.Value)} {TestResultLocalization.GetLocalizedTestResult((Reading.TestResult)entry.Value, mainCultureInfo)}";
														}));
						break;
					case DataGroupFlags.Unit:
						columns.Add(new Column(localizationFormatter.GetStringResource("unit"), reading =>
														{
															if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_UNIT, out var entry))
															{
																return (string) entry.Value;
															}
															else
															{
																// Falls back to the unit of the first result, and to
																// the ferrite-number unit when the reading has no
																// results.
																return reading.Results.FirstOrDefault()?.Unit.AsString() ?? Unit.FERRITE_NUMBER.AsString();
															}
														}));
						break;
					case DataGroupFlags.Mode:
						StringBuilder modeBuilder = new StringBuilder();
						// The header depends on the mix of devices: only Positector readings give
						// "measurementProfile", mixed readings give
						// "measurementProfile/readingMode", and none give "readingMode", all
						// localized.
						if (readings.Any(reading => reading.DeviceType == DeviceType.Positector))
						{
							modeBuilder.Append(localizationFormatter.GetStringResource("measurementProfile"));
							if (readings.Any(reading => reading.DeviceType != DeviceType.Positector))
							{
								modeBuilder.Append("/");
								modeBuilder.Append(localizationFormatter.GetStringResource("readingMode"));
							}
						}
						else if (readings.Any(reading => reading.DeviceType != DeviceType.Positector))
						{
							modeBuilder.Append(localizationFormatter.GetStringResource("readingMode"));
						}

						columns.Add(new Column(modeBuilder.ToString(), reading =>
														{
															var modeName = ReadingModeLocalization.GetLocalizedModeName(reading, mainCultureInfo);
															// A profile name is appended as "Mode: Profile";
															// otherwise a user mode name replaces the localized
															// mode name entirely.
															if (reading.Data.TryGetEntry(DataEntryId.FENXT_PROFILE_NAME, out var profileEntry) && profileEntry.Value is string profileName)
															{
																modeName = modeName + ": " + profileName;
															}
															else if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_MODE_NAME, out var modeEntry))
															{
																modeName = modeEntry.Value?.ToString() ?? "";
															}

															return modeName;
														}));
						break;
					case DataGroupFlags.Date:
						// Uses the short date pattern ("d") of the first formatter culture.
						columns.Add(new Column(localizationFormatter.GetStringResource("date"), rd => rd.TimeStamp.ToString("d", localizationFormatter.Cultures.First())));
						break;
					case DataGroupFlags.Matrix:
						columns.Add(new Column(localizationFormatter.GetStringResource("matrix"), reading =>
														{
															if (reading.TryGetData(DataEntryId.KATANA_SELECTED_MATRIX, out var data))
															{
																return data.Value?.ToString();
															}

															return string.Empty;
														}));
						break;
				}
			}
			#endregion

			logger.Trace("Initializing reading data table");
			table.Content = readings.ToList();
			table.Group = columns;
			logger.Trace("Creating reading data group tables.");
			// The builder receives the single table of all readings together with the grouping
			// columns; GenerateReport then iterates it as ReadingDataTable instances and draws
			// each one.
			readingDataTables = new ReadingDataTableGroupBuilder(table, localizationFormatter, settings);
		}

		private void drawHeader()
		{
			// The side-by-side layout is used only when logo, header text and the same-line option
			// are all enabled; otherwise the logo and the text are stacked.
			if (settings.AddressAndLogoInSameLine && settings.ShowLogo && settings.ShowHeaderText)
			{
				logger.Trace("Drawing one-line custom-header with logo configuration.");
				double imageXPosition = 0;
				double textXPosition = 0;
				double maxHeaderTextLineLength = 0;
				double currentHeaderTextLineLength = 0;
				string headerText = settings.HeaderText;

				logger.Trace("Drawing header text.");
				// The widest line sets the width of the text box, so that box fits the longest
				// header line.
				var lines = headerText.Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					var headerTextLine = lines[i];

					// Measured through executeIfActive, so a canceled preview leaves the width at
					// 0.
					executeIfActive(() => currentHeaderTextLineLength = gfx.MeasureString(headerTextLine, headerFont).Width);
					if (currentHeaderTextLineLength > maxHeaderTextLineLength)
						maxHeaderTextLineLength = currentHeaderTextLineLength;
				}

				logger.Trace("Drawing logo.");
				using (var ms = new MemoryStream(settings.LogoImageData))
				{
					var image = new Bitmap(ms);
					var imageWidth = (int) (image.Width * settings.LogoZoom);
					var imageHeight = (int) (image.Height * settings.LogoZoom);
					pageCursor.X = margin.Left;
					var distanceTextImage = 10;
					// The outer switch places the logo and the inner one places the text; a gap of
					// distanceTextImage points is kept between them where they share a side.
					switch (settings.LogoPosition)
					{
						case Alignment.Left:
							switch (settings.AlignmentCustomHeader)
							{
								case Alignment.Left:
									imageXPosition = margin.Left;
									textXPosition = margin.Left + imageWidth + distanceTextImage;
									textFormatter.Alignment = XParagraphAlignment.Left;
									break;
								case Alignment.Right:
									imageXPosition = margin.Left;
									textXPosition = page.Width - maxHeaderTextLineLength - margin.Right;
									textFormatter.Alignment = XParagraphAlignment.Right;
									break;
								case Alignment.Center:
									imageXPosition = margin.Left;
									textXPosition = (page.Width / 2.0) - maxHeaderTextLineLength / 2;
									textFormatter.Alignment = XParagraphAlignment.Center;
									break;
							}
							break;
						case Alignment.Right:
							switch (settings.AlignmentCustomHeader)
							{
								case Alignment.Left:
									imageXPosition = page.Width - imageWidth - margin.Right;
									textXPosition = pageCursor.X;
									textFormatter.Alignment = XParagraphAlignment.Left;
									break;
								case Alignment.Right:
									imageXPosition = page.Width - imageWidth - margin.Right;
									textXPosition = page.Width - imageWidth - distanceTextImage - maxHeaderTextLineLength - margin.Right;
									textFormatter.Alignment = XParagraphAlignment.Right;
									break;
								case Alignment.Center:
									imageXPosition = page.Width - imageWidth - margin.Right;
									textXPosition = (page.Width / 2.0) - maxHeaderTextLineLength / 2;
									textFormatter.Alignment = XParagraphAlignment.Center;
									break;
							}
							break;
						case Alignment.Center:
							switch (settings.AlignmentCustomHeader)
							{
								// The text starts at the left margin, and the centered logo is
								// pushed to the right of the text when the two would overlap.
								case Alignment.Left:
									textXPosition = pageCursor.X;
									imageXPosition = (page.Width / 2.0) - (imageWidth / 2);
									if ((textXPosition + maxHeaderTextLineLength) > imageXPosition)
									{
										imageXPosition = textXPosition + maxHeaderTextLineLength + distanceTextImage;
									}
									textFormatter.Alignment = XParagraphAlignment.Left;
									break;
								case Alignment.Right:
									// The logo is centered, but it is moved to the left of the
									// right-aligned text when the text would reach into it.
									imageXPosition = (page.Width / 2.0) - (imageWidth / 2);
									textXPosition = page.Width - maxHeaderTextLineLength - margin.Right;
									if (textXPosition < imageXPosition + imageWidth)
									{
										imageXPosition = textXPosition - distanceTextImage - imageWidth;
									}
									textFormatter.Alignment = XParagraphAlignment.Right;
									break;
								case Alignment.Center:
									// Image and text are placed as one row starting left of
									// center; with a page width of 595, an image of 100 and text
									// of 200, the image starts at 147.5 and the text at 257.5.
									imageXPosition = (page.Width / 2.0) - (imageWidth / 2) - maxHeaderTextLineLength / 2;
									textXPosition = (page.Width / 2.0) - (imageWidth / 2) - maxHeaderTextLineLength / 2 + imageWidth + distanceTextImage;
									textFormatter.Alignment = XParagraphAlignment.Left;
									break;
							}
							break;
					}

					var img = getXImage(image);
					executeIfActive(() => gfx.DrawImage(img, imageXPosition, pageCursor.Y, imageWidth, imageHeight));
					var textHeight = headerFont.Height * (headerText.Where(h => h == '\n').Count() + 1); // '+1' is set because text is still one line
					executeIfActive(() => textFormatter.DrawString(headerText, headerFont, contentFontColor, new XRect(textXPosition, pageCursor.Y, maxHeaderTextLineLength, textHeight)));
					// The cursor moves below the taller of logo and text block, plus a 30 point
					// gap.
					if (imageHeight > textHeight)
					{
						pageCursor.Y += imageHeight + 30;
					}
					else
					{
						pageCursor.Y += textHeight + 30;
					}
				}
			}
			else
			{
				logger.Trace("Drawing one-line custom-header with logo configuration.");
				if (settings.ShowLogo)
				{
					using (MemoryStream ms = new MemoryStream(settings.LogoImageData))
					{
						// The whole logo step runs inside executeIfActive, so a canceled preview
						// skips it and the cursor does not move down.
						executeIfActive(() =>
						{
							Bitmap image = new Bitmap(ms);
							var imageWidth = (int) (image.Width * settings.LogoZoom);
							var imageHeight = (int) (image.Height * settings.LogoZoom);
							switch (settings.LogoPosition)
							{
								case Alignment.Left:
									pageCursor.X = margin.Left;
									break;
								case Alignment.Center:
									pageCursor.X = ((page.Width - margin.Right + margin.Left) - imageWidth) / 2.0;
									break;
								case Alignment.Right:
									pageCursor.X = (page.Width) - margin.Right - imageWidth;
									break;
							}
							var img = getXImage(image);
							try
							{
								executeIfActive(() => gfx.DrawImage(img, pageCursor.X, pageCursor.Y, imageWidth, imageHeight));
							}
							catch (Exception ex)
							{
								logger.Error(ex, "Image not drawn to report.");
							}
							// The header text, if any, starts directly below the logo.
							pageCursor.Y += imageHeight;
						});
					}
				}

				if (settings.ShowHeaderText)
				{
					logger.Trace("Drawing custom-header.");
					pageCursor.X = margin.Left;
					// Left needs no case: alignment is reset to Left after drawing, so later text
					// always starts from Left.
					switch (settings.AlignmentCustomHeader)
					{
						case Alignment.Right:
							textFormatter.Alignment = XParagraphAlignment.Right;
							break;
						case Alignment.Center:
							textFormatter.Alignment = XParagraphAlignment.Center;
							break;
					}
					// The box is one line taller than the header text, so the last line is not
					// clipped.
					executeIfActive(() => textFormatter.DrawString(settings.HeaderText, headerFont, contentFontColor, new XRect(pageCursor.X, pageCursor.Y, page.Width.Value - margin.Right - margin.Left, (headerFont.Height * (settings.HeaderText.Where(h => h == '\n').Count() + 2)))));
					textFormatter.Alignment = XParagraphAlignment.Left;
					// Leaves two font line heights of space below the header text.
					pageCursor.Y += (int) headerFont.GetHeight() * 2 + headerFont.Height * (settings.HeaderText.Where(h => h == '\n').Count() + 1);
				}
				pageCursor.X = margin.Left;
			}

			logger.Trace("Drawing title.");
			// Computes an x position for the title from the space between the margins and the
			// measured title width, truncated to whole points.
			executeIfActive(() => pageCursor.X = (int) (((page.Width.Value - margin.Right + margin.Left) - gfx.MeasureString(settings.TitleText ?? string.Empty, titleFont).Width) / 2.0));
			executeIfActive(() => gfx.DrawString(settings.TitleText, titleFont, contentFontColor, pageCursor.X, pageCursor.Y));
			pageCursor.X = margin.Left;
			pageCursor.Y += 2;
		}

		private void drawTable(ReadingDataTable table)
		{
			// Each table starts again from the content fonts, so scaling done for an earlier table
			// does not carry over.
			tableContentFont = contentFont;
			boldTableContentFont = boldContentFont;
			double measuredWidthLastTableCols;
			double fontSize = tableContentFont.Size;
			double padding = 2;
			// Cell padding is the width of "--" in the table font, so it grows and shrinks with
			// that font.
			executeIfActive(() => padding = gfx.MeasureString("--", tableContentFont).Width);
			double fontSizeMin = 10; //minimum font size, if it is below that, the table must be split anyway, because otherwise it might be unreadable

			var colWidths = new Dictionary<Column, double>();
			var columns = new List<List<Column>> {new List<Column>()};


			//if table is to big, reduce font size, until everything fits
			if (LicensingHelper.HasProfessionalLicense && settings.ScaleTablesToPageSize)
			{
				// Scaling is done only with a professional license and the page-size option
				// enabled.
				logger.Trace("Measuring autoscale table.");
				double measuredValue = margin.Left;
				executeIfActive(() => padding = gfx.MeasureString("--", tableContentFont).Width);
				foreach (var col in table.Columns)
				{
					executeIfActive(() => colWidths.Add(col, maxWidth(col, table) + padding));
				}
				colWidths.For((colWidth, i) => measuredValue += colWidth.Value);

				// First estimate by ratio: a 12 pt font whose columns end at 700 with a right
				// bound of 565 gives 12 × 565 / 700 ≈ 9.69, which is then raised to the minimum of
				// 10.
				fontSize = tableContentFont.Size * ((page.Width - margin.Right) / measuredValue);
				//only scale down, no scaling up
				if (fontSize < fontSizeMin)
				{
					fontSize = fontSizeMin;
				}
				if (fontSize > contentFont.Size)
				{
					fontSize = contentFont.Size;
				}

				tableContentFont = new XFont(settings.ContentFontName, fontSize, XFontStyle.Regular, options);
				boldTableContentFont = new XFont(settings.ContentFontName, fontSize, XFontStyle.Bold, options);
				colWidths = new Dictionary<Column, double>();
				executeIfActive(() => padding = gfx.MeasureString("--", tableContentFont).Width);
				foreach (var col in table.Columns)
				{
					executeIfActive(() => colWidths.Add(col, maxWidth(col, table) + padding));
				}

				bool sizeOk = false;
				// Shrinks the font in 0.1 point steps until the columns fit, stopping at the
				// minimum size unless ScaleUnlimited is set.
				while ((settings.ScaleUnlimited || fontSize > fontSizeMin) && !sizeOk)
				{
					sizeOk = true;
					colWidths = new Dictionary<Column, double>();
					executeIfActive(() => padding = gfx.MeasureString("--", tableContentFont).Width);
					foreach (var col in table.Columns)
					{
						executeIfActive(() => colWidths.Add(col, maxWidth(col, table) + padding));
					}
					measuredValue = margin.Left;
					colWidths.For((colWidth, i) => measuredValue += colWidth.Value);
					if (measuredValue > page.Width - margin.Right)
					{
						sizeOk = false;
					}

					if (!sizeOk)
					{
						fontSize -= 0.1;
						tableContentFont = new XFont(settings.ContentFontName, fontSize, XFontStyle.Regular, options);
						boldTableContentFont = new XFont(settings.ContentFontName, fontSize, XFontStyle.Bold, options);
					}
				}
				// Emptied so that the common loop below fills it again with widths for the final
				// font.
				colWidths = new Dictionary<Column, double>();
			}

			foreach (var col in table.Columns)
			{
				executeIfActive(() => colWidths.Add(col, maxWidth(col, table) + padding));
			}

			// Checked before the column layout and drawing, so a canceled run leaves the table
			// undrawn.
			if (isCanceled)
			{
				logger.Trace("Report generation has been cancelled.");
				return;
			}
			measuredWidthLastTableCols = margin.Left;
			measuredWidthLastTableCols = margin.Left;
			// Splits the columns into segments that fit the width. With left margin 30, right
			// bound 565, a first column of 100 and then columns of 200 each, the sums run 130,
			// 330, 530 and 730; at 730 a new segment [first, fourth] starts with a running width
			// of 330.
			colWidths.For((colWidth, i) =>
			{
				measuredWidthLastTableCols += colWidth.Value;
				if (measuredWidthLastTableCols > page.Width - margin.Right)
				{
					measuredWidthLastTableCols = margin.Left + colWidths[table.Columns.First()] + colWidth.Value;
					// Each new segment repeats the first column, so rows can still be matched to
					// each other across segments.
					columns.Add(new List<Column> {table.Columns.First()});
				}

				columns.Last().Add(colWidth.Key);
			});

			logger.Trace("Drawing the table.");
			foreach (var segment in columns)
			{
				Func<KeyValuePair<Column, double>, bool> predicate = cw => segment.Contains(cw.Key);
				// With IndicateColumnBreaks set, every segment except the last draws its lines and
				// stripes across the full content width, showing that the table continues.
				bool indicateBreak = settings.IndicateColumnBreaks && (segment != columns.Last());
				// Segments are drawn one below the other, each with two blank lines before it.
				pageCursor.Y += tableContentFont.Height * 2;
				drawTableHeader(colWidths, segment, table, columns);
				bool stripe = false;
				foreach (var reading in table.Content)
				{
					logger.Trace($"Preparing '{reading.StorageId}' row.");
					// Once a row would start below the bottom margin, the header is drawn again;
					// drawTableHeader then opens a new page because there is no room left.
					if (pageCursor.Y > page.Height - margin.Bottom)
					{
						logger.Trace("End of page has been reached. Continuing on a new page.");
						pageCursor.Y += tableContentFont.Height * 2;
						drawTableHeader(colWidths, segment, table, columns);
						stripe = false;
						pageCursor.X = margin.Left;
					}

					pageCursor.X = margin.Left;

					logger.Trace("Drawing row backbround color.");
					if (stripe)
					{
						// Text is drawn at its baseline, so the stripe starts 0.78 line heights
						// above the cursor to sit behind the row's text.
						executeIfActive(() => gfx.DrawRectangle(XBrushes.LightGray, margin.Left, pageCursor.Y - tableContentFont.Height * 0.78, indicateBreak ? contentWidth : addition(colWidths.Where(predicate).Select(cw => cw.Value).ToArray()), tableContentFont.Height));
					}

					logger.Trace($"Drawing '{reading.StorageId}' row content.");
					foreach (var column in segment)
					{
						logger.Trace($"Drawing '{column.Name}' cell content.");
						// Colored columns draw their text in a color chosen per reading.
						if (column is ColoredColumn)
						{
							executeIfActive(() => gfx.DrawString(column.GetValue(reading), tableContentFont, new XSolidBrush(((ColoredColumn) column).GetColor(reading)), pageCursor));
						}
						else
						{
							executeIfActive(() => gfx.DrawString(column.GetValue(reading), tableContentFont, contentFontColor, pageCursor));
						}

						pageCursor.X += colWidths[column];
					}

					// Rows are spaced 1.1 line heights apart, and striping alternates from the
					// first row of each page.
					pageCursor.Y += tableContentFont.Height * 1.1;
					stripe = !stripe;
				}

				// Moves back up from the next row position to just under the last row before
				// drawing the thick closing line.
				pageCursor.Y -= tableContentFont.Height * 0.85;
				executeIfActive(() => gfx.DrawLine(thickLinePen, new Point(margin.Left, pageCursor.Y), new Point(indicateBreak ? page.Width.Value - margin.Right : addition(margin.Left, addition(colWidths.Where(predicate).Select(cw => cw.Value).ToArray())), pageCursor.Y)));
			}
		}

		private void drawTableHeader(Dictionary<Column, double> colWidths, List<Column> segment, ReadingDataTable table, List<List<Column>> tableContent)
		{
			// Only the first segment shows the group header on the same page; later segments
			// repeat it only after a page break.
			var isFirstSegment = segment == tableContent.First();
			bool indicateBreak = settings.IndicateColumnBreaks && (segment != tableContent.Last());
			// Needs room for about four lines (group header, lines and column names); otherwise
			// the current page is finished and a new one started.
			if (pageCursor.Y + (tableContentFont.Height * 4) > page.Height - margin.Bottom)
			{
				logger.Trace("Creating new page for the table header.");
				returnPreviewPage();
				newPage();
				pageCursor.X = margin.Left;
				logger.Trace("Drawing group header.");
				drawGroupHeader();
			}
			else
			{
				pageCursor.X = margin.Left;
				if (isFirstSegment)
				{
					logger.Trace("Drawing group header.");
					drawGroupHeader();
				}
			}

			// The header is framed by a thick line above the column names and a thin line below
			// them, both as wide as the segment or the full content width.
			pageCursor.Y += tableContentFont.Height * 0.2;
			executeIfActive(() => gfx.DrawLine(thickLinePen, new Point(pageCursor.X, pageCursor.Y), new Point(indicateBreak ? page.Width.Value - margin.Right : addition(margin.Left, addition(colWidths.Where(cw => segment.Contains(cw.Key)).Select(cw => cw.Value).ToArray())), pageCursor.Y)));
			pageCursor.Y += tableContentFont.Height * 0.8;

			logger.Trace("Drawing column names.");
			foreach (var column in segment)
			{
				logger.Trace($"Drawing column name '{column.Name}'.");
				executeIfActive(() => gfx.DrawString(column.Name, boldTableContentFont, contentFontColor, pageCursor));
				pageCursor.X += colWidths[column];
			}

			pageCursor.Y += tableContentFont.Height * 0.2;
			executeIfActive(() => gfx.DrawLine(thinLinePen, new Point(margin.Left, pageCursor.Y), new Point(indicateBreak ? page.Width.Value - margin.Right : addition(margin.Left, addition(colWidths.Where(cw => segment.Contains(cw.Key)).Select(cw => cw.Value).ToArray())), pageCursor.Y)));
			pageCursor.Y += tableContentFont.Height * 0.9;


			void drawGroupHeader()
			{
				pageCursor.Y += tableContentFont.Height;
				string groupDefinitions = string.Empty;
				// Group values are read from the first reading only, and groups whose value is
				// blank are left out.
				foreach (var grp in table.Group.Where(grp => !string.IsNullOrWhiteSpace(grp.GetValue(table.Content[0]))).ToList())
				{
					groupDefinitions += grp.Name + ": " + grp.GetValue(table.Content[0]) + ", ";
				}

				// Removes the trailing ", ", so "Unit: µm, Mode: X, " becomes "Unit: µm, Mode: X".
				groupDefinitions = groupDefinitions.Length > 2 ? groupDefinitions.Substring(0, groupDefinitions.Length - 2) : string.Empty;
				executeIfActive(() => gfx.DrawString(groupDefinitions, tableContentFont, contentFontColor, pageCursor));
			}
		}

		private void drawPageFooter()
		{
			// Uses each page's own recorded graphics, which were stored in newPage before any
			// preview swap.
			foreach (var element in pageGraphicsList)
			{
				logger.Trace($"Draw footer #{element.Item2}");
				// The footer baseline sits one "A" text height above the bottom edge of the page.
				var differenceY = element.Item3.Height - element.Item1.MeasureString("A", contentFont).Height;
				if (settings.ShowPageNumber)
				{
					// Pages are stored with zero-based positions, so the number shown is position
					// + 1, followed by the final total.
					string pageOf = localizedResources.GetStringResource("pageOf", mainCultureInfo, $"{element.Item2 + 1}", $"{pages}");
					// Right-aligned, with the width of " A" left as a gap before the page edge.
					var differenceX = element.Item3.Width - element.Item1.MeasureString(pageOf + " A", contentFont).Width;
					executeIfActive(() => element.Item1.DrawString(pageOf, contentFont, contentFontColor, differenceX, differenceY));
				}

				if (settings.ShowPrintDate)
				{
					double differenceX = (element.Item3.Width - element.Item1.MeasureString(DateTime.Now.ToString("d", mainCultureInfo) ?? string.Empty, contentFont).Width) / 2;
					executeIfActive(() => element.Item1.DrawString(DateTime.Now.ToString("d", mainCultureInfo), contentFont, contentFontColor, differenceX, differenceY));
				}
			}
		}

		private void drawDocumentFooter()
		{
			// No graphics means no page was ever set up, so there is nothing to draw on.
			if (gfx == null)
			{
				return;
			}

			logger.Trace("Split footer text.");
			// Wraps the additional text to the content width, one entry per printed line.
			var printableSingleLines = preparePrintableSingleLines(gfx, settings.AdditionalText, additionalTextFont, contentWidth);
			logger.Trace("Draw footer lines.");
			foreach (var printableSingleLine in printableSingleLines)
			{
				pageCursor.X = margin.Left;
				pageCursor.Y += contentFont.GetHeight();
				// Starts a new page when one more line of the additional-text font no longer fits
				// above the bottom margin.
				if (page.Height - pageCursor.Y - margin.Bottom - additionalTextFont.GetHeight() < 0)
				{
					returnPreviewPage();
					newPage();
				}

				executeIfActive(() => textFormatter.DrawString(printableSingleLine, additionalTextFont, contentFontColor, new XRect(pageCursor.X, pageCursor.Y, page.Width.Value - margin.Right - margin.Left, page.Height - pageCursor.Y - margin.Bottom)));
			}

			if (settings.ShowAdditionalImage)
			{
				logger.Trace("Preparing to draw the additional image");
				// Leaves 1.5 lines of space after the text, or 0.5 when there was no text.
				if (printableSingleLines.Any())
				{
					pageCursor.Y += additionalTextFont.GetHeight() * 1.5;
				}
				else
				{
					pageCursor.Y += additionalTextFont.GetHeight() * 0.5;
				}

				using (MemoryStream ms = new MemoryStream(settings.AdditionalImageData))
				using (Bitmap bitmap = new Bitmap(ms))
				using (var image = getXImage(bitmap))
				{
					var imageWidth = (int) (bitmap.Width * settings.AdditionalImageZoom);
					var imageHeight = (int) (bitmap.Height * settings.AdditionalImageZoom);
					try
					{
						// Moves the image to a new page when it would cross the bottom margin; an
						// image taller than a whole page is still drawn there.
						if (imageHeight + pageCursor.Y > page.Height - margin.Bottom)
						{
							logger.Trace("Create a new page for image/signature");
							returnPreviewPage();
							newPage();
						}

						logger.Trace("Align image/signature");
						switch (settings.AdditionalImagePosition)
						{
							case Alignment.Left:
								pageCursor.X = margin.Left;
								break;
							case Alignment.Center:
								pageCursor.X = ((page.Width - margin.Right + margin.Left) - imageWidth) / 2.0;
								break;
							case Alignment.Right:
								pageCursor.X = (page.Width) - margin.Right - imageWidth;
								break;
						}

						logger.Trace("Draw additional image/signature");
						executeIfActive(() => gfx.DrawImage(image, pageCursor.X, pageCursor.Y, imageWidth, imageHeight));
					}
					catch (Exception ex)
					{
						logger.Error(ex, "Image not drawn to report.");
					}
				}
			}
		}
		#endregion
		#region Private Methods
		private void initializeData()
		{
			// Resets per-run state, so an instance can generate several reports one after another.
			pages = 0;
			options = new XPdfFontOptions(PdfFontEncoding.Unicode);
			logger.Trace("Initializing Localizations");
			localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
			// With a professional license the configured languages are used (empty entries
			// skipped); otherwise only the current culture is used.
			if (LicensingHelper.HasProfessionalLicense)
			{
				localizationFormatter = localizedResources.CreateLocalizationFormatter(settings.Languages.Where(tlc => !string.IsNullOrEmpty(tlc)).Select(tlc => new CultureInfo(tlc)).ToArray());
			}
			else
			{
				localizationFormatter = localizedResources.CreateLocalizationFormatter(LocalizationHelper.CurrentCultureInfo.GetAsArray());
			}

			logger.Trace("Initializing page margins");
			margin = new Margin(settings.PageMargin);
			if (settings.UsePerforatorMargin && settings.IsPageOrientationPortrait)
			{
				// The perforator margin applies only in portrait orientation and is converted from
				// millimeters to points.
				margin.Left += (int) new XUnit(settings.PerforatorMarginMM, XGraphicsUnit.Millimeter).Presentation;
			}

			logger.Trace("Initializing fonts");
			contentFont = new XFont(settings.ContentFontName, settings.ContentFontSize, XFontStyle.Regular, options);
			additionalTextFont = new XFont(settings.AdditionalTextFontName, settings.AdditionalTextFontSize, XFontStyle.Regular, options);
			boldContentFont = new XFont(settings.ContentFontName, settings.ContentFontSize, XFontStyle.Bold, options);
			thickLinePen = new XPen(XColors.Black, XUnit.FromMillimeter(0.5));
			thinLinePen = new XPen(XColors.Black, XUnit.FromMillimeter(0.1));
			headerFont = new XFont(settings.HeaderFontName, settings.HeaderFontSize, XFontStyle.Regular, options);
			titleFont = new XFont(settings.TitleFontName, settings.TitleFontSize, XFontStyle.Regular, options);
			contentFontColor = XBrushes.Black;

			logger.Trace("Initializing document");
			pageGraphicsList = new List<(XGraphics, int, PdfPage)>();
			document = new PdfDocument();
			// A placeholder page from a separate document gives newPage a page to close, and gfx a
			// surface for measuring, before the first real page exists.
			page = new PdfPage(new PdfDocument());
			gfx = XGraphics.FromPdfPage(page);
			textFormatter = new XTextFormatter(gfx);
			// The main culture is the first configured language, or else the two-letter name of
			// the current culture.
			mainCultureInfo = new CultureInfo(settings.Languages.FirstOrDefault() ?? LocalizationHelper.CurrentCultureInfo.TwoLetterISOLanguageName);
		}

		private List<string> preparePrintableSingleLines(XGraphics gfx, string text, XFont font, double maxWidth)
		{
			var printableSingleLines = new List<string>();
			// An empty text yields no lines, which also decides the spacing before the additional
			// image.
			if (text.Equals(string.Empty))
			{
				return printableSingleLines;
			}

			// Only Environment.NewLine counts as an explicit break; other line endings stay inside
			// a line.
			var pureLines = text.Split(new[] {Environment.NewLine}, StringSplitOptions.None);
			foreach (var pureLine in pureLines)
			{
				// Lines that already fit are kept whole; longer ones are wrapped at spaces and
				// tabs, and each word keeps its trailing separator.
				if (gfx.MeasureString(pureLine, font).Width <= maxWidth)
				{
					printableSingleLines.Add(pureLine);
				}
				else
				{
					var listOfWordBreaks = new[] {' ', '\t'};
					var lastWholeWordsPart = string.Empty;
					var potentialNewSingleLine = string.Empty;
					var tempString = string.Empty;
					foreach (var character in pureLine)
					{
						tempString += character;
						if (listOfWordBreaks.Contains(character))
						{
							lastWholeWordsPart = potentialNewSingleLine;
							potentialNewSingleLine += tempString;
							// When adding the word overflows the width, the text before it becomes
							// one line and the word starts the next; a single word wider than the
							// limit stays unbroken.
							if (gfx.MeasureString(potentialNewSingleLine, font).Width > maxWidth)
							{
								printableSingleLines.Add(lastWholeWordsPart);
								potentialNewSingleLine = tempString;
								lastWholeWordsPart = string.Empty;
							}

							tempString = string.Empty;
						}
					}

					// Handles the last word, which has no separator after it: it either fits on
					// the current line or moves to a new line of its own.
					if (gfx.MeasureString(potentialNewSingleLine + tempString, font).Width > maxWidth)
					{
						printableSingleLines.Add(potentialNewSingleLine);
						potentialNewSingleLine = tempString;
					}
					else
					{
						potentialNewSingleLine += tempString;
					}

					printableSingleLines.Add(potentialNewSingleLine);
				}
			}

			return printableSingleLines;
		}

		/// <summary>
		/// Creates a new page, updates the necessary variables and in case of a preview creates a graphic to draw the page to
		/// </summary>
		protected void createDrawGfxForPreview()
		{
			// Full runs keep drawing on the PDF page's graphics; only preview runs get a render
			// target and measure-only graphics.
			if (isPreviewThread)
			{
				var previewPage = new PdfPage {Size = PdfSharp.PageSize.A4};
				var renderFactor = 5;

				previewPage.Orientation = settings.IsPageOrientationPortrait
											? PdfSharp.PageOrientation.Portrait
											: PdfSharp.PageOrientation.Landscape;

				// Renders at 5/3 of A4 points and 160 DPI: a 595 × 842 point page gives a bitmap
				// of 991 × 1403 pixels.
				previewRenderTarget = new RenderTargetBitmap((int) (double) previewPage.Width * renderFactor / 3, (int) (double) previewPage.Height * renderFactor / 3, (32 * renderFactor), (32 * renderFactor), PixelFormats.Pbgra32);
				drawingVisual = new DrawingVisual();
				drawingContext = drawingVisual.RenderOpen();

				// PDFsharp's Core build cannot draw into a WPF DrawingContext: the preview graphics
				// only measure, so the rendered preview page stays blank.
				executeIfActive(() => previewgfx = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Presentation, XPageDirection.Downwards, null));
				executeIfActive(() => previewgfx.DrawRectangle(XBrushes.White, 0, 0, previewPage.Width, 999999));
				executeIfActive(() => textFormatter = new XTextFormatter(previewgfx));
				// From here on, gfx and textFormatter point at the measure context, so every later
				// drawing call for this page goes there.
				gfx = previewgfx;
			}
		}

		private void newPage()
		{
			// Closes the previous page before adding a new one; on the first call this is the
			// placeholder page from initializeData.
			page.Close();
			GC.Collect();
			page = document.AddPage();
			page.Orientation = settings.IsPageOrientationPortrait
				? PdfSharp.PageOrientation.Portrait
				: PdfSharp.PageOrientation.Landscape;
			page.Size = PdfSharp.PageSize.A4;

			gfx = XGraphics.FromPdfPage(page);
			// Each page starts its cursor at the top-left margin corner.
			pageCursor.X = margin.Left;
			pageCursor.Y = margin.Top;
			textFormatter = new XTextFormatter(gfx);
			// Records the PDF page's graphics before createDrawGfxForPreview can replace gfx, so
			// drawPageFooter later draws on the real pages.
			pageGraphicsList.Add((gfx, pages, page));
			pages++;
			createDrawGfxForPreview();
		}

		private void returnPreviewPage()
		{
			// Only the thread that is currently lastThread publishes preview pages; superseded
			// threads return here.
			if (lastThread != Thread.CurrentThread)
			{
				return;
			}
			// The provisional footer baseline is placed one text height below the bottom margin.
			var differenceY = page.Height - margin.Bottom + gfx.MeasureString("A", contentFont).Height;
			if (settings.ShowPageNumber)
			{
				// Shows "*" as the total, because the page count is not known yet during preview.
				string pageOf = localizedResources.GetStringResource("pageOf", mainCultureInfo, $"{currentPreviewPage + 1}", "*");
				var differenceX = page.Width.Value - gfx.MeasureString(pageOf + " A", contentFont).Width;
				executeIfActive(() => gfx.DrawString(pageOf, contentFont, contentFontColor, differenceX, differenceY));
			}
			if (settings.ShowPrintDate)
			{
				var differenceX = (page.Width.Value - gfx.MeasureString(DateTime.Now.ToString("d", mainCultureInfo) ?? string.Empty, contentFont).Width) / 2;
				executeIfActive(() => gfx.DrawString(DateTime.Now.ToString("d", mainCultureInfo), contentFont, contentFontColor, differenceX, differenceY));
			}
			drawingContext.Close();

			if (!isCanceled)
			{
				previewRenderTarget.Render(drawingVisual);
			}

			if (!isCanceled)
			{
				// Pages are keyed from 0 upward; the counter is incremented after use, so the
				// event below receives the 1-based page count.
				previewDictionary.TryAdd(currentPreviewPage++, previewRenderTarget);
			}
			if (!isCanceled)
			{
				tableReportBuilder.InvokeNewPreviewPageAvailable(this, new PreviewPageAvailableEventArgs(currentPreviewPage, previewRenderTarget, progress));
			}

			// Cleared so that each page gets its own render target and drawing context from
			// createDrawGfxForPreview.
			previewRenderTarget = null;
			drawingContext = null;
		}

		/// <summary>
		/// Invokes PdfSharps interaction with the page graphic if the report is created for actual report file generation or if the report is a preview and the current session is still active
		/// </summary>
		/// <param name="action">The action to perform on the the</param>
		protected void executeIfActive(Action action)
		{
			// Full runs call the action directly and let exceptions propagate; preview runs skip
			// it once canceled and only log failures.
			if (!isPreviewThread)
			{
				action.Invoke();
			}
			else if (!isCanceled)
			{
				try
				{
					action.Invoke();
				}
				catch (Exception ex)
				{
					logger.Error(ex, "Error while creating preview (executeIfActive)");
				}
			}
		}

		private static XImage getXImage(Bitmap image)
		{
			// A bitmap is re-encoded like any other image.
			return getXImage((System.Drawing.Image)image);
		}

		private static XImage getXImage(System.Drawing.Image image)
		{
			XImage xImage;
			using (var ms = new MemoryStream())
			{
				// The image is re-encoded into a stream that PdfSharp reads (XImage.FromStream);
				// PNG keeps the transparency of logos and signatures.
				image.Save(ms, ImageFormat.Png);
				// Copies the bytes into a new stream, so the XImage does not depend on the stream
				// that is disposed when the using block ends.
				xImage = XImage.FromStream(new MemoryStream(ms.ToArray()));
			}

			return xImage;
		}

		/// <summary>
		/// Used to get the value of numeric measured values formated with decimals and standard deviation if added
		/// </summary>
		/// <param name="reading">The reading containing data about the measured value</param>
		/// <param name="name">The name of the result</param>
		/// <param name="showStandardDeviation">
		/// If true, adds the standard deviation to the measured value,
		/// removes standard deviation if false
		/// </param>
		/// <returns></returns>
		internal static string getFormatedResult(Reading reading, string name, bool showStandardDeviation, NumberFormatInfo numberFormatInfo)
		{
			// Only the first result with a matching name is used; none gives an empty string.
			var result = reading.Results.FirstOrDefault(rs => rs.Name == name);
			if (result == null)
			{
				return string.Empty;
			}

			// Without a coatings entry the indicator stays 0; whenever a symbol exists for the
			// indicator, that symbol replaces the number.
			Reading.Result.CoatingsResult indicator = 0;
			if(result.Data.TryGetEntry(DataEntryId.XL23D_COATINGS_RESULT, out var inidicatorEntry))
			{
				indicator = (Reading.Result.CoatingsResult) inidicatorEntry.Value;
			}

			var indicatorString = CoatingsResultLocalization.GetCoatingsResultSymbol(indicator);
			if (indicatorString != null)
			{
				return indicatorString;
			}

			// Caps the decimals by size: for a 3-decimal unit, 0.5 gives 1 decimal, 0.05 gives 2,
			// and 0.005 keeps 3.
			int decimals = result.Unit.GetDecimalDigits();
			if (decimals > 1 && result.Value > 0.1)
				decimals = 1;
			if (decimals > 2 && result.Value > 0.01)
				decimals = 2;

			// The deviation decimals are capped the same way, using the minimum or the error
			// instead of the value.
			int decimalDeviation = result.Unit.GetDecimalDigits();
			if (result is Reading.Result.MinMax minMax)
			{
				if (decimalDeviation > 1 && minMax.Minimum > 0.1)
					decimalDeviation = 1;
				if (decimalDeviation > 2 && minMax.Minimum > 0.01)
					decimalDeviation = 2;
				// Min/max results show the value with two decimals and, when requested,
				// "(min|max)" after it.
				return minMax.Value.ToString(decimalString) + (showStandardDeviation ? $"({minMax.Minimum.ToString(decimalString, numberFormatInfo)}|{minMax.Maximum.ToString(decimalString, numberFormatInfo)})" : string.Empty);
			}
			else if (result is Reading.Result.StdDev stdDev)
			{
				if (decimalDeviation > 1 && stdDev.Error > 0.1)
					decimalDeviation = 1;
				if (decimalDeviation > 2 && stdDev.Error > 0.01)
					decimalDeviation = 2;
				// Standard-deviation results show the value, then "±" and the error when
				// requested.
				return stdDev.Value.ToString($"F{decimals}", numberFormatInfo) + (showStandardDeviation ? $"±{stdDev.Error.ToString($"F{decimalDeviation}", numberFormatInfo)}" : string.Empty);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Calculates the width of the largest string to be displayed for a certain column
		/// </summary>
		/// <param name="col">The column to measure</param>
		/// <param name="table">The table containing the data to measure</param>
		/// <returns>Returns the calculated width</returns>
		private double maxWidth(Column col, ReadingDataTable table)
		{
			double width = 0;
			// Starts from the header width, so the column is never narrower than its name; a
			// canceled preview yields 0.
			executeIfActive(() => width = gfx.MeasureString(col.Name ?? string.Empty, tableContentFont).Width);
			foreach (var reading in table.Content)
			{
				var text = col.GetValue(reading);
				double newWidth = 0;
				// Null cell values are measured as empty strings.
				executeIfActive(() => newWidth = gfx.MeasureString(text ?? string.Empty, tableContentFont).Width);
				if (width < newWidth)
				{
					width = newWidth;
				}
			}

			return width;
		}

		/// <summary>
		/// Adds the list of parameters to a single value
		/// /// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private double addition(params double[] value)
		{
			double sum = 0;
			value.For((d, i) => sum += d);
			return sum;
		}
		#endregion
		#region Properties
		/// <summary>
		/// The thread that most recently started a preview, shared through TableReportBuilder;
		/// every other preview thread counts as canceled.
		/// </summary>
		private Thread lastThread => TableReportBuilder.lastThread;

		protected object threadLock => TableReportBuilder.threadLock;
		protected object loadReportLock => TableReportBuilder.loadReportLock;

		private double contentWidth => page.Width.Value - margin.Right - margin.Left;

		protected bool isCanceled
		{
			get
			{
				// A preview is canceled when a newer thread has taken over; a full run is canceled
				// only through isStoppingReportGeneration.
				return (isPreviewThread && lastThread != Thread.CurrentThread) || (!isPreviewThread && isStoppingReportGeneration);
			}
		}

		/// <summary>
		/// The dictionary containing all report previes
		/// </summary>
		internal ConcurrentDictionary<int, RenderTargetBitmap> PreviewDictionary
		{
			get
			{
				// Created on first access, so callers always get a dictionary.
				if (previewDictionary == null)
				{
					previewDictionary = new ConcurrentDictionary<int, RenderTargetBitmap>();
				}

				return previewDictionary;
			}
		}
		#endregion

		#region Fields
		protected static NLog.Logger logger = LogManager.GetCurrentClassLogger();
		private LocalizedResources localizedResources;
		/// <summary>
		/// Guards the cancel check made after drawing in GenerateReport.
		/// </summary>
		protected object cancelationLock = new object();
		/// <summary>
		/// Holds all report settings
		/// </summary>
		protected TableReportSettings settings;
		/// <summary>
		/// The report generated when the process is completed
		/// </summary>
		protected PdfSharp.Pdf.PdfDocument document;
		/// <summary>
		/// The page of the report on which content is currently drawn
		/// </summary>
		protected PdfSharp.Pdf.PdfPage page;
		/// <summary>
		/// The graphic on which the current page is drawed
		/// </summary>
		protected XGraphics gfx;

		/// <summary>
		/// The page margin
		/// </summary>
		protected Margin margin = new Margin(30, 25);
		/// <summary>
		/// The page cursor, determines the position on the page where the next content will be drawn to
		/// </summary>
		protected XPoint pageCursor;
		/// <summary>
		/// Passed on with every preview-page event; it may be null.
		/// </summary>
		protected Progress progress;
		protected bool isPreviewThread = false;
		/// <summary>
		/// Read only by isCanceled, and only for runs that are not previews.
		/// </summary>
		protected bool isStoppingReportGeneration = false;
		protected TableReportBuilder tableReportBuilder;
		// holds the current page, graphic and page number for the purpose of drawing the footer to all pages, called on drawing the document footer, because the final page number is known then
		protected List<(XGraphics gfx, int position, PdfPage page)> pageGraphicsList;

		/// <summary>
		/// Maps zero-based page numbers to rendered preview bitmaps for the current preview run.
		/// </summary>
		protected ConcurrentDictionary<int, RenderTargetBitmap> previewDictionary;
		/// <summary>
		/// Measure-only graphics that stand in for gfx while a preview page is drawn.
		/// </summary>
		protected XGraphics previewgfx = null;
		protected RenderTargetBitmap previewRenderTarget = null;
		protected DrawingContext drawingContext = null;
		protected DrawingVisual drawingVisual = null;
		/// <summary>
		/// For text wrapping
		/// </summary>
		protected XTextFormatter textFormatter;
		/// <summary>
		/// The total number of pages
		/// </summary>
		protected int pages;
		protected XPdfFontOptions options;
		protected LocalizationFormatter localizationFormatter;
		private CultureInfo mainCultureInfo;
		/// <summary>
		/// Key of the next preview page and, after each increment, the number of pages published so
		/// far.
		/// </summary>
		protected int currentPreviewPage = 0;
		protected XFont contentFont;
		/// <summary>
		/// Same as contentFont unless the table was scaled down, in which case it holds the reduced
		/// size.
		/// </summary>
		protected XFont tableContentFont;
		protected XFont boldContentFont;
		protected XFont boldTableContentFont;
		protected XFont headerFont;
		protected XFont titleFont;
		protected XBrush contentFontColor;
		protected XPen thickLinePen;
		private XPen thinLinePen;

		/// <summary>
		/// Set by organizeData; GenerateReport draws one table for each entry.
		/// </summary>
		protected ReadingDataTableGroupBuilder readingDataTables;
		#endregion
		/// <summary>
		/// Min/Max/Mean Decimals: 2
		/// </summary>
		protected const string decimalString = "0.00";
		/// <summary>
		/// Used only for the wrapped additional text in the document footer.
		/// </summary>
		private XFont additionalTextFont;
	}
}
