/*
 * Holds the result description token names as constants, and as one array built on first use in
 * the order Name, Unit, Value.
 */
namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// Token names for result descriptions (the keys the description extensions fill).
    /// </summary>
    public static class ResultDescriptionTokens
    {
        private static string[] allTokens;

        //Tokens
        public const string Name = "Name";
        public const string Unit = "Unit";
        public const string Value = "Value";

        public static string[] AllTokens
        {
            get
            {
                // Built once and then reused. A token added above must also be listed here.
                allTokens ??= new string[]
                                 {
                                     Name,
                                     Unit,
                                     Value
                                 };
                return allTokens;
            }
        }
    }
}
