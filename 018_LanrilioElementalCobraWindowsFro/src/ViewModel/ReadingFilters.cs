/*
 * In ReadingFilters each kind is a separate bit, so kinds combine with OR. For example, DATE |
 * MATERIAL gives 6, and NONE is 0.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    [Flags]
    public enum ReadingFilters
    {
        NONE = 0,
        USER_DATA = 1,
        DATE = 2,
        MATERIAL = 4,
        TEST_RESULT = 8,
        USER = 16,
        DEVICES = 32,
        ERRONEOUS = 64,
        SYSTEM_CHECK = 128
    }
    public enum ReadingsActionType
    {
        GENERATE_REPORT,
        EXPORT_TABLE,
        EXPORT_DATA,
        DO_NOTHING
    }
}
