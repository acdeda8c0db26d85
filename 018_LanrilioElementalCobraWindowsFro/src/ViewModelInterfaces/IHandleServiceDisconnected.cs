/*
 * Counterpart of IHandleServiceConnected, for reacting to disconnection.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces
{
    public interface IHandleServiceDisconnected
    {
        void OnServiceDisconnected();
    }
}
