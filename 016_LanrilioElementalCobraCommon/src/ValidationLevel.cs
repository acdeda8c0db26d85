/*
 * Validation severities: ERROR is negative, OK is zero, WARN and INFO are positive.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public enum ValidationLevel {
        OK = 0,
        ERROR = -1,
        WARN = +1,
        INFO = +2
    }    
}
