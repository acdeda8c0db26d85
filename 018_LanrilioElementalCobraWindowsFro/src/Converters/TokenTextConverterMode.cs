/*
 * These bit flags choose how tokens are converted; they can be combined, so 3 sets both options.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    #region Token Text Converter
    [Flags]
    public enum TokenTextConverterMode
    {
        NONE = 0,
        ESCAPE_TOKEN_START = 2,
        SPACE_AS_DOT = 1
    }
    #endregion
}
