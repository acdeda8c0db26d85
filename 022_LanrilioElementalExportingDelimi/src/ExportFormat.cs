namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
    /// <summary>
    /// Supported export formats
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// CSV (Comma Separated Values).
        /// </summary>
        /// <remarks>
        /// This is the format that is used by Excel.
        /// </remarks>
        CSV_EXCEL,
        /// <summary>
        /// CSV (Comma Separated Values).
        /// </summary>
        /// <remarks>
        /// This is the format described in RFC 4180.
        /// </remarks>
        CSV_RFC_4180,
        /// <summary>
        /// TSV (Tab Separated Values).
        /// </summary>
        /// <remarks>
        /// This is the format that is specified by IANA.
        /// </remarks>
        TSV_IANA,
        /// <summary>
        /// Custom formats
        /// </summary>
        /// <remarks>
        /// Can be used for any format not fitting the 3 provided formats.
        /// </remarks>
        CUSTOM
    }
}
