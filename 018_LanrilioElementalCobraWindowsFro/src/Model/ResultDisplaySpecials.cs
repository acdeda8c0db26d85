/*
 * Combinable flags that adjust the order and visibility of results; each value is a separate bit.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    [Flags]
    public enum ResultDisplaySpecials
    {
        TESTED_ELEMENTS_FIRST = 1,
        MATERIAL_ELEMENTS_FIRST = 2,
        CUSTOM_FIRST = 4,
        SHOW_MATERIAL_ELEMENTS_NO_RESULT = 8
    }
}
