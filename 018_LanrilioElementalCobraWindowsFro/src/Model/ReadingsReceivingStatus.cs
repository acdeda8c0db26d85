/*
 * Stages of receiving readings, from a service error up to readings present.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public enum ReadingsReceivingStatus
    {
        SERVICE_ERROR = 0,
        REQUESTED_READINGS = 1,
        READINGS_POPULATING = 2,
        NO_READINGS = 3,
        READINGS = 4
    }

}
