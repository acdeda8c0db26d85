/*
 * Material library kinds, with NONE first and therefore the default value.
 */
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Cobra.Common {
    public enum MaterialLibraryTypes { 
        NONE,
        NO_LIBRARY,
        FACTORY_LIBRARY,
        USER_LIBRARY,
        EXTERNAL_MATERIALS
    }
}
