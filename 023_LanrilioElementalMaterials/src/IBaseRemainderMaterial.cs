/*
 * Contract for a material that carries a base and a remainder element.
 */
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Materials
{
    public interface IBaseRemainderMaterial : IMaterial
    {
        Element Base { get; set; }
        Element Remainder { get; set; }
    }
}
