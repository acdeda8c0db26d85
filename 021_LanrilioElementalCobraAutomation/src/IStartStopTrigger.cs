/*
 * Contract for triggers that start with a device set, stop, and can have their devices replaced.
 */
using Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public interface IStartStopTrigger
    {
        void Start(Device[] devices);

        void Stop();

        void SetDevices(Device[] devices);
    }
}
