/*
 * Splits a reading table into sub-tables, one for each distinct combination of its group column
 * values, and builds each sub-table's columns from the report settings. All work happens in the
 * constructor. It groups the readings, then for each group adds the base columns selected in
 * DataContent but not in DataGroups, then an optional sigma column, user-data columns, and element
 * result columns sorted by ElementOrder. Each column holds a delegate that produces one reading's
 * cell text later. Static and instance helpers supply the unit text, mode text, a result sort key
 * and the non-detect test.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TestResult = Lanrilio.Elemental.Generalized.Reading.TestResult;

namespace Lanrilio.Elemental.Report.TableReport
{
  /// <summary>
  /// The builder is itself the list of finished group tables, each added once its columns are
  /// complete.
  /// </summary>
  public class ReadingDataTableGroupBuilder : List<ReadingDataTable>
  {
    private readonly ReadingDataTable dataSource;

    public ReadingDataTableGroupBuilder(ReadingDataTable dataSource, LocalizationFormatter localizationFormatter, TableReportSettings settings)
    {
      this.dataSource = dataSource;

      // The key is the "Name: value" text of all group columns, so readings that agree on every
      // group column share a table.
      Dictionary<string, List<Reading>> groups = new Dictionary<string, List<Reading>>();
      foreach (Reading reading in this.dataSource.Content)
      {
        StringBuilder sb = new StringBuilder();
        foreach (Column group in this.dataSource.Group)
        {
          sb.Append($"{group.Name}: {group.GetValue(reading)}, ");
        }
        string groupName = sb.ToString();
        // Strips the trailing ", "; with no group columns the key is empty and every reading lands
        // in a single table.
        groupName = groupName.Length > 2 ? groupName.Substring(0, groupName.Length - 2) : string.Empty;

        if (groups.ContainsKey(groupName))
        {
          groups[groupName].Add(reading);
        }
        else
        {
          groups.Add(groupName, new List<Reading>() { reading });
        }
      }

      // Flags already used for grouping get no column, since their value is shown in the group
      // name.
      List<DataGroupFlags> groupBaseColumns = settings.DataContent.Where(dc => !settings.DataGroups.HasFlag(dc)).ToList();

      // Every sub-table reuses the source table's Group columns, which later keeps user-data
      // columns from repeating a grouping field.
      foreach (ReadingDataTable table in groups.Select(rg => new ReadingDataTable() { Content = rg.Value, Group = this.dataSource.Group }))
      {
        foreach (DataGroupFlags dc in groupBaseColumns)
        {
          switch (dc)
          {
            case DataGroupFlags.ReadingNumber:
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("readingNumber"), r => string.Format("{0}", r.Number)));
              break;
            case DataGroupFlags.Mode:
              {
                StringBuilder modeBuilder = new StringBuilder();
                // The header depends on the devices in the group: "measurementProfile" if all are
                // type 10100, "readingMode" if none are, and both joined by "/" if mixed.
                if (table.Content.Any(reading => (int)reading.DeviceType == 10100))
                { // is coatings device
                  modeBuilder.Append(localizationFormatter.GetStringResource("measurementProfile"));
                  if (table.Content.Any(reading => (int)reading.DeviceType != 10100))
                  {
                    modeBuilder.Append("/");
                    modeBuilder.Append(localizationFormatter.GetStringResource("readingMode"));
                  }
                }
                else if (table.Content.Any(reading => (int)reading.DeviceType != 10100))
                {
                  modeBuilder.Append(localizationFormatter.GetStringResource("readingMode"));
                }
                // An empty group would leave the header empty, but the cell text is still built
                // per reading.
                table.Columns.Add(new Column(modeBuilder.ToString(), reading => getReadingModeText(reading, localizationFormatter.Cultures.FirstOrDefault())));
                break;
              }
            case DataGroupFlags.Serialnumber:
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("serialNumber"), reading => reading.DeviceTypeWithSerialNumber));
              break;
            case DataGroupFlags.Material:
              // The material column is added only when at least one reading in this group carries
              // a selected material name.
              if (table.Content.Any(r => r.AdditionalData.Any(ad => ad.Id == AdditionalDataEntryId.SELECTED_MATERIAL_NAME)))
              { // contains material info
                table.Columns.Add(new Column(localizationFormatter.GetStringResource("material"), reading => reading.AdditionalData.FirstOrDefault(ad => ad.Id == AdditionalDataEntryId.SELECTED_MATERIAL_NAME)?.Value?.ToString() ?? string.Empty));
              }
              break;
            case DataGroupFlags.TestResult:
              if (table.Content.Any(r => r.Data.Any(d => d.Id == DataEntryId.TEST_RESULT)))
              {
                // ColoredColumn takes a second delegate that supplies the text colour of each
                // cell.
                table.Columns.Add(new ColoredColumn(localizationFormatter.GetStringResource("result"), reading =>
                {
                  if (reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out var result))
                  {
                    TestResult testResult = (TestResult)result.Value;
                    // Readings flagged PASS_FAIL get a pass/fail wording; all others get a symbol
                    // followed by the localized result name.
                    if (reading.Flags.HasFlag(Reading.ReadingFlags.PASS_FAIL))
                    {
                      return TestResultLocalization.GetLocalizedPassFailResult(testResult, localizationFormatter.Cultures.FirstOrDefault());
                    }
                    else
                    {
                      return TestResultLocalization.GetTestResultSymbol(testResult) + " " + TestResultLocalization.GetLocalizedTestResult(testResult, localizationFormatter.Cultures.FirstOrDefault());
                    }
                  }
                  return string.Empty;
                }, reading =>
                {
                  if (reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out var result))
                  {
                    TestResult testResult = (TestResult)result.Value;
                    // Maps NEGATIVE to red, INCONCLUSIVE to yellow and POSITIVE to green; any
                    // other value or a missing entry falls through to black.
                    switch (testResult)
                    {
                      case TestResult.NEGATIVE:
                        return XColor.FromArgb(Lanrilio.Elemental.Cobra.Common.Colors.LanrilioTrafficLightMediumRed);
                      case TestResult.INCONCLUSIVE:
                        return XColor.FromArgb(Lanrilio.Elemental.Cobra.Common.Colors.LanrilioTrafficLightMediumYellow);
                      case TestResult.POSITIVE:
                        return XColor.FromArgb(Lanrilio.Elemental.Cobra.Common.Colors.LanrilioTrafficLightMediumGreen);
                      default:
                        break;
                    }
                  }
                  return XColors.Black;
                }));
              }
              break;
            case DataGroupFlags.Unit:
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("unit"), getUnitDescription));
              break;
            case DataGroupFlags.Date:
              // Date and Time call First() on the cultures, which throws if the formatter has no
              // culture, unlike the FirstOrDefault used elsewhere.
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("date"), reading => reading.TimeStamp.ToString("d", localizationFormatter.Cultures.First())));
              break;
            case DataGroupFlags.Time:
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("time"), reading => reading.TimeStamp.ToString("t", localizationFormatter.Cultures.First())));
              break;
            case DataGroupFlags.Matrix:
              table.Columns.Add(new Column(localizationFormatter.GetStringResource("matrix"), reading => (reading.TryGetData(DataEntryId.KATANA_SELECTED_MATRIX, out DataEntry entry)) ? entry.Value?.ToString() : string.Empty));
              break;
          }
        }

        /* Sigma */
        if (settings.ShowStandardDeviation)
        {
          // The sigma column appears only if the setting is on and some reading in the group has a
          // StdDev result.
          if (table.Content.Any(rd => rd.Results.Any(rs => rs is Reading.Result.StdDev)))
          {
            table.Columns.Add(new Column(localizationFormatter.GetStringResource("sigma"), reading => (reading.Results.FirstOrDefault(rs => rs is Reading.Result.StdDev) as Reading.Result.StdDev)?.Sigma.ToString() ?? string.Empty));
          }
        }

        /* User defined texts */
        if (!settings.UseUserDataSelection)
        { //Use all user data columns
          foreach (Reading reading in table.Content)
          {
            // Adds a column for each user-data id not yet present as a column or as a group
            // column, so an id found in several readings yields one column.
            reading.UserData
              .Where(ud => !string.IsNullOrWhiteSpace(ud.Value?.ToString()) || settings.ShowEmptyUserData)
              .Where(ud => !table.Columns.Any(c => c.Name.Equals(ud.Id)))
              .Where(ud => table.Group.None(group => group.Name == ud.Id))
              .Select(ud => ud)
              .For((ud, a) =>
              {
                // The delegate looks the entry up again by id for each row, so readings without
                // that id show an empty cell.
                table.Columns.Add(new Column(ud.Id ?? "", rd =>
                {
                  rd.UserData.TryGetEntry(ud.Id, out UserDataEntry<String> data);
                  return data?.Value?.ToString() ?? string.Empty;
                }));
              });
          }
        }
        else
        { // Use only selection
          // With ShowEmptyUserData, every selected id becomes a column even if no reading in the
          // group has a value for it.
          if (settings.ShowEmptyUserData)
          {
            foreach (string ud in settings.UserDataSelection)
            {
              if (table.Group.None(group => group.Name == ud))
              {
                table.Columns.Add(new Column(ud, rd =>
                {
                  rd.UserData.TryGetEntry(ud, out UserDataEntry<String> data);
                  return data?.Value?.ToString() ?? string.Empty;
                }));
              }
            }
          }
          else
          {
            foreach (string ud in settings.UserDataSelection)
            {
              // Without it, a selected id needs at least one non-empty value in the group before
              // its column is added.
              if (table.Content.Any(rd => rd.UserData.Any(usd => usd.Id == ud && !string.IsNullOrEmpty((string)usd.Value))) && table.Group.None(group => group.Name == ud))
              {
                table.Columns.Add(new Column(ud, rd =>
                {
                  rd.UserData.TryGetEntry(ud, out UserDataEntry<String> data);
                  return data?.Value?.ToString() ?? string.Empty;
                }));
              }
            }
          }
        }

        /* Results */
        List<Column> resultColumnns = new List<Column>();
        // A custom selection adds columns in the selection's order, whether or not any reading
        // holds that element.
        if (settings.UseCustomElementSelection)
        {
          settings.CustomElementSelection.For((element, a) =>
          {
            resultColumnns.Add(new Column(element.Symbol, reading => TableReportCreation.getFormatedResult(reading, element.Symbol, settings.ShowStandardDeviation, localizationFormatter.Cultures.First().NumberFormat)));
          });
        }
        else
        {
          // Otherwise columns come from the results actually present, de-duplicated by name across
          // all readings of the group.
          if (settings.HideNonDetected)
          {
            foreach (Reading reading in table.Content)
            {
              reading.Results
              .Where(result => !resultColumnns.Any(column => column.Name.Equals(result.Name)))
              .Where(result => !isNonDetect(result))
              .For((result, a) =>
              {
                resultColumnns.Add(new Column(result.Name, rd => TableReportCreation.getFormatedResult(rd, result.Name, settings.ShowStandardDeviation, localizationFormatter.Cultures.First().NumberFormat)));
              });
            }
          }
          else
          {
            foreach (Reading reading in table.Content)
            {
              reading.Results
              .Where(result => !resultColumnns.Any(c => c.Name.Equals(result.Name)))
              .For((result, a) =>
              {
                resultColumnns.Add(new Column(result.Name, rd => TableReportCreation.getFormatedResult(rd, result.Name, settings.ShowStandardDeviation, localizationFormatter.Cultures.First().NumberFormat)));
              });
            }
          }
        }

        //order results
        switch (settings.ElementOrder)
        {
          case ElementOrder.ALPHABET:
            resultColumnns = resultColumnns.OrderBy(v => v.Name).ToList();
            break;
          case ElementOrder.ELEMENT_NUMBER:
            // Unknown symbols get IndexOf -1 and therefore sort before all known elements.
            resultColumnns = resultColumnns.OrderBy(rsc => Element.ElementSymbols.ToList().IndexOf(rsc.Name)).ToList();
            break;
          case ElementOrder.CONTENT:
            // For each reading the results are ranked by value, then by error as a tie-break,
            // since the stable second OrderBy keeps the error order among equal values.
            Dictionary<string, int> elementAppearanceIndexes = new Dictionary<string, int>();
            foreach (Reading reading in table.Content)
            {
              List<Reading.Result> res = reading.Results.Where(result => !(settings.HideNonDetected && isNonDetect(result))).OrderBy(result => getSortableError(result)).OrderBy(result => result.Value).ToList();
              for (int i = 0; i < res.Count; i++)
              {
                if (elementAppearanceIndexes.ContainsKey(res[i].Name))
                {
                  // Positions are summed over readings, so an element that is often among the
                  // larger values gets a higher total.
                  elementAppearanceIndexes[res[i].Name] += i;
                }
                else
                {
                  elementAppearanceIndexes.Add(res[i].Name, i);
                }
              }
            }

            // Highest total comes first; e.g. element A at positions 2 and 3 (total 5) precedes B
            // at 0 and 1 (total 1).
            List<string> orderedKeys = elementAppearanceIndexes.OrderByDescending(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
            // A result column whose name has no total (IndexOf -1) is placed before all ranked
            // columns.
            resultColumnns = resultColumnns.OrderBy(rsc => orderedKeys.IndexOf(rsc.Name)).ToList();
            break;
        }

        // Result columns always come after the base, sigma and user-data columns.
        table.Columns.AddRange(resultColumnns);
        Add(table);
      }
    }

    /// <summary>
    /// A stored user unit wins; otherwise the unit of the reading's first result is used, or an
    /// empty string if there are no results.
    /// </summary>
    private static string getUnitDescription(Reading reading)
    {
      if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_UNIT, out var unitData))
      {
        return (string)unitData.Value;
      }
      else
      {
        return reading.Results.FirstOrDefault()?.Unit.AsString() ?? string.Empty;
      }
    }

    private string getReadingModeText(Reading reading, CultureInfo cultureInfo)
    {
      string description = ReadingModeLocalization.GetLocalizedModeName(reading, cultureInfo);
      // A profile name string is appended as "mode: profile"; failing that, a user mode name
      // replaces the localized mode text entirely.
      if (reading.Data.TryGetEntry(DataEntryId.FENXT_PROFILE_NAME, out DataEntry customData) && customData.Value is string profileName)
      {
        description += ": " + profileName;
      }
      else if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_MODE_NAME, out DataEntry data))
      {
        description = data.Value?.ToString() ?? "";
      }
      return description;
    }

    /// <summary>
    /// Used only as the secondary sort key in CONTENT ordering: Error/Sigma for StdDev, Maximum for
    /// MinMax, otherwise 0.
    /// </summary>
    protected float getSortableError(Reading.Result result)
    {
      return result is Reading.Result.StdDev stdDev ? stdDev.Error / stdDev.Sigma : result is Reading.Result.MinMax minMax ? minMax.Maximum : 0f;
    }

    protected bool isNonDetect(Reading.Result result)
    {
      // A coatings result with a special-case string is never treated as non-detect, whatever its
      // value.
      if (result.Data.TryGetEntry(DataEntryId.XL23D_COATINGS_RESULT, out var coatingsResultEntry) && CoatingsResultLocalization.HasSpecialCaseString((Reading.Result.CoatingsResult)coatingsResultEntry.Value))
      {
        return false;
      }
      if (result is Reading.Result.StdDev stdDev)
      {
        // Non-detect when the value is at most four times Error/Sigma; e.g. Error 0.3, Sigma 2
        // gives limit 0.6, so a value of 0.5 is non-detect.
        return result.Value <= (stdDev.Error / stdDev.Sigma) * 4;
      }
      if (result is Reading.Result.MinMax)
      {
        // MinMax results rely on an explicit non-detect flag in their data; other result types
        // never count as non-detect.
        return result.Data.TryGetEntry(DataEntryId.KATANA_NON_DETECT, out DataEntry data) && Convert.ToBoolean(data.Value);
      }
      return false;
    }
  }
}
