/*
 * Reads received status messages: GetStatusType classifies a message, and the other members pull
 * its battery, TEC, filesystem or shutdown data.
 */
using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Katana
{
    public interface IStatus
    {
        StatusType GetStatusType(IMessage statusMessage);

        TecStatus GetTECStatusData(IMessage statusMessage);

        BatteryStatus GetBatteryStatus(IMessage statusMessage);

        bool GetShutdownStatus(IMessage statusMessage);

        FilesystemStatus GetFilesystemStatus(IMessage statusMessage);
    }
}
