/*
 * Converts a protobuf Duration to fractional seconds by scaling seconds to nanoseconds, adding
 * Nanos and dividing back, so 2 s plus 500000000 ns gives 2.5f.
 */
using Google.Protobuf.WellKnownTypes;

namespace Lanrilio.Elemental.FenXT
{
    public static class DurationExtension
        {
            #region Methods

            public static float ToBaseSecondsFloat(this Duration self) => (self.Seconds * (long)Duration.NanosecondsPerSecond + self.Nanos) /(float)Duration.NanosecondsPerSecond;

            #endregion
        }
}
