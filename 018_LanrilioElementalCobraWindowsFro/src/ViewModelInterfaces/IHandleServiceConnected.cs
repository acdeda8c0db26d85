/*
 * Contract for view models that react when the service connects.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces
{
    public interface IHandleServiceConnected
    {
        void OnServiceConnected();
    }
}
