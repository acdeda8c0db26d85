/*
 * Holds the reading description token names as constants and also offers them all as one array, in
 * the order they are declared. The constants serve places that need a compile-time string, such as
 * switch cases. AllTokens serves callers that walk over every token.
 */
namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// Token names for reading descriptions (the keys the description extensions fill).
    /// </summary>
    public static class ReadingDescriptionTokens
    {
        /// <summary>
        /// Built on the first read of AllTokens and kept; later reads return this same array
        /// instance.
        /// </summary>
        private static string[] allTokens;

        //Tokens
        public const string SerialNumbers = "SerialNumbers";
        public const string NumberOfReadings = "NumberOfReadings";
        public const string ReadingNumber = "ReadingNumber";
        public const string CreationTimeStamp = "CreationTimeStamp";
        public const string TimeStamp = "TimeStamp";
        public const string LatestTimeStamp = "LatestTimeStamp";
        public const string EarliestTimeStamp = "EarliestTimeStamp";
        public const string Logins = "Logins";
        public const string MaterialNames = "MaterialNames";
        public const string TestResult = "TestResult";
        public const string PassFailResult = "PassFailResult";

        public static string[] AllTokens
        {
            get
            {
                // The array is only built while the field is still null. A new token constant must
                // also be listed here, or AllTokens leaves it out.
                allTokens ??= new string[]
                                 {
                                     SerialNumbers,
                                     NumberOfReadings,
                                     ReadingNumber,
                                     CreationTimeStamp,
                                     TimeStamp,
                                     LatestTimeStamp,
                                     EarliestTimeStamp,
                                     Logins,
                                     MaterialNames,
                                     TestResult,
                                     PassFailResult
                                 };
                return allTokens;
            }
        }
    }
}
