namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// The state of the user data entry.
    /// </summary>
    public enum UserDataEntryState : int
    {
        /// <summary>
        /// User added data entries.
        /// </summary>
        UserAdded,

        /// <summary>
        /// Changed data entries.
        /// </summary>
        Changed,

        /// <summary>
        /// Unchanged data entries.
        /// </summary>
        Unchanged,
    }
}
