/*
 * Names the tokens allowed in user data entry descriptions and the markers used to delimit them
 * and to separate a token from its format.
 */
namespace Lanrilio.Elemental.Cobra.Common
{
    public static class UserDataEntryDescriptionTokens
    {
        private static string[] allTokens;
        public const string TokenStartMarker = "{";
        public const string TokenStartMarkerEscaped = "{{";
        public const string TokenEndMarker = "}";
        public const string TokenFormatSeperator = ",";

        //Tokens
        public const string Id = "Id";
        public const string Value = "Value";

        public static string[] AllTokens
        {
            get
            {
                // The array is built on first access and then cached, so every caller gets the
                // same array instance.
                allTokens ??= new string[]
                                 {
                                     Id,
                                     Value
                                 };
                return allTokens;
            }
        }
    }
}
