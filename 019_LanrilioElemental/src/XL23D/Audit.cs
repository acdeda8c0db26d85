/*
 * Maps XL23D audit message text to a Result code. Messages holds phrase arrays in the same order
 * as the Result values 0 to 8, so FromString casts the matching array index straight to Result. A
 * result can have more than one phrase, as LOW_KARAT has with its English and German text.
 */
namespace Lanrilio.Elemental.XL23D {
    public static class Audit {
        public static readonly string[] MessageAuditDisabled = new string[] {"AuDIT Disabled"};
        public static readonly string[] MessageGoldPlateSuspect = new string[] {"Gold Plate Suspect"};
        public static readonly string[] MessageGoldPlateProbable = new string[] {"Gold Plate Probable"};
        public static readonly string[] MessageGoldPlateNotDetected = new string[] {"Gold Plate Not Detected"};
        public static readonly string[] MessageHighNiContent = new string[] {"High Ni Content"};
        public static readonly string[] MessageLowKarat = new string[] {"Low Karat", "Niedriger Karatwert"};
        public static readonly string[] MessageNonStandardKarat = new string[] {"Non Standard Karat"};
        public static readonly string[] MessageAuditIncomplete = new string[] {"AuDIT Incomplete"};
        public static readonly string[] MessageGoldNotPresent = new string[] {"Gold Not Present"};

        /// <summary>
        /// Position here is the Result value, so reordering or inserting entries changes what every
        /// message maps to.
        /// </summary>
        public static readonly string[][] Messages = {
            MessageAuditDisabled,
            MessageGoldPlateSuspect,
            MessageGoldPlateProbable,
            MessageGoldPlateNotDetected,
            MessageHighNiContent,
            MessageLowKarat,
            MessageNonStandardKarat,
            MessageAuditIncomplete,
            MessageGoldNotPresent
        };

        public enum Result {
            /// <summary>
            /// Returned when no phrase occurs in the message.
            /// </summary>
            NONE = -1,
            AUDIT_DISABLED = 0,
            GOLD_PLATE_SUSPECT = 1,
            GOLD_PLATE_PROBABLE = 2,
            GOLD_PLATE_NOT_DETECTED = 3,
            HIGH_NI_CONTENT = 4,
            LOW_KARAT = 5,
            NON_STANDARD_KARAT = 6,
            AUDIT_INCOMPLETE = 7,
            GOLD_NOT_PRESENT = 8
        }

        /// <summary>
        /// Results are checked in numeric order and the first case-sensitive substring match wins.
        /// For example, "Sample: Niedriger Karatwert" matches at i = 5 and gives LOW_KARAT. An
        /// empty message matches no phrase and gives NONE.
        /// </summary>
        public static Result FromString(string message) {
            for (var i = 0; i < Messages.Length; i++)
            foreach (var s in Messages[i])
                if (message.Contains(s))
                    return (Result) i;

            return Result.NONE;
        }
    }
}
