/*
 * Presents one data group as a row in the table report settings, which the user can mark either as
 * a grouping key or as a table column. Both choices are written straight into the shared
 * TableReportSettings: grouping as bits in DataGroups, and columns as entries in DataContent. Each
 * change calls the update callback so the owner can refresh. The base view model receives a
 * resource key derived from the flag, which supplies the localized label.
 */
using System;
using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class ReadingDataItemViewModel : ObjectLocalizingViewModel<string>
    {
        // A subclass of the DataGroups containing only those selectable by the user (since some of the "hidden" datagroups should always be included).
        public const DataGroupFlags DATA_GROUPS = DataGroupFlags.Material
                | DataGroupFlags.TestResult | DataGroupFlags.Serialnumber | DataGroupFlags.Mode
                | DataGroupFlags.Date | DataGroupFlags.Unit | DataGroupFlags.Matrix;

        private readonly TableReportSettings settings;
        private readonly Action update;

        public ReadingDataItemViewModel ( DataGroupFlags data, TableReportSettings settings, Action update ) : base ( getResourceNameFromDataGroup ( data ) )
        {
            this.settings = settings;
            this.update = update;

            Data = data;
        }

        public DataGroupFlags Data { get; }

        public bool IsGroup
        {
            // HasFlag is true only when every bit of Data is set in DataGroups.
            get => settings.DataGroups.HasFlag ( Data );
            set
            {
                if ( value != IsGroup )
                {
                    if ( value )
                    {
                        if ( !settings.DataGroups.HasFlag ( Data ) )
                        {
                            settings.DataGroups |= Data;
                        }
                    }
                    else
                    {
                        if ( settings.DataGroups.HasFlag ( Data ) )
                        {
                            // XOR is applied only after HasFlag confirms the bits are set, so it
                            // clears them rather than turning them on.
                            settings.DataGroups ^= Data;
                        }
                    }
                }

                // The notification and callback run even when the value did not change.
                RaisePropertyChanged ( "IsGroup" );
                update?.Invoke ();
            }
        }

        public bool IsColumn
        {
            // A flag that is grouped is not reported as a column even if DataContent contains it,
            // so grouping takes precedence.
            get => settings.DataContent.Contains ( Data ) && !settings.DataGroups.HasFlag ( Data );
            set
            {
                if ( value != IsColumn )
                {
                    if ( value )
                    {
                        // A grouped item is never added as a column. The setter still raises
                        // IsColumn, which then reads back false.
                        if ( !IsGroup )
                        {
                            settings.DataContent.Add ( Data );
                        }
                    }
                    else
                    {
                        _ = settings.DataContent.Remove ( Data );
                    }
                }

                RaisePropertyChanged ( "IsColumn" );
                update?.Invoke ();
            }
        }

        public bool IsGroupable => ( DataGroupFlags.Material | DataGroupFlags.TestResult | DataGroupFlags.Serialnumber | DataGroupFlags.Mode | DataGroupFlags.Date | DataGroupFlags.Unit | DataGroupFlags.Matrix )
                .HasFlag ( Data );

        /// <summary>
        /// Maps each flag to its resource key, for example Mode to readingMode. An unlisted or
        /// combined value falls back to its enum text.
        /// </summary>
        private static string getResourceNameFromDataGroup ( DataGroupFlags data )
        {
            switch ( data )
            {
                case DataGroupFlags.Date: return "date";
                case DataGroupFlags.Time: return "time";
                case DataGroupFlags.Material: return "material";
                case DataGroupFlags.Mode: return "readingMode";
                case DataGroupFlags.Serialnumber: return "serialNumber";
                case DataGroupFlags.ReadingNumber: return "readingNumberLong";
                case DataGroupFlags.TestResult: return "result";
                case DataGroupFlags.Unit: return "unit";
                case DataGroupFlags.Matrix: return "matrix";
                default: return data.ToString ();
            }
        }
    }
}
