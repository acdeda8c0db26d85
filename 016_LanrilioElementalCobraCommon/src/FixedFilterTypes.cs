namespace Lanrilio.Elemental.Cobra.Common {
    /// <summary>
    /// Predefined filters; APPLIED_FILTER is the filter currently in use.
    /// </summary>
    public enum FixedFilterTypes {
        CURRENT_SYNC,
        LAST_SYNCED_READINGS,
        APPLIED_FILTER,
        // Tested for by the front-end (018): all readings, the filtered readings, populations.
        ALL,
        FILTERED,
        POPULATIONS
    }
}
