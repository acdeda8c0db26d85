/*
 * Bit flags for a license update result; bits combine, for example STORE_FAIL|EXPIRED_FAIL = 66.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common {
    [Flags]
    public enum LicenseUpdateStatus {
        NONE = 0,
        OK = 1,
        STORE_FAIL = 2,
        OTHER_FAIL = 4,
        WRONG_PRODUCT_FAIL = 8,
        SIGNATURE_FAIL = 16,
        BEFORE_ISSUE_FAIL = 32,
        EXPIRED_FAIL = 64,
        DATE_TAMPERED = 128
    }
}
