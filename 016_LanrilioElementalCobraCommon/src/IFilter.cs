/*
 * Declares a storable filter that produces readings from the given devices, honoring an
 * expert-mode flag.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.Common
{
    public interface IFilter : IStorable
    {        
        Readings GetReadings(Device[] allDevices, bool isExpertMode);
    }
}
