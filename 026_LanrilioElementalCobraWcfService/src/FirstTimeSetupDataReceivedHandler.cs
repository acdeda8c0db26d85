/*
 * Declares the event handler signature that receives FirstTimeSetupDataReceivedEventArgs data.
 */
namespace Lanrilio.Elemental.Cobra.WcfService
{
    public delegate void FirstTimeSetupDataReceivedHandler(object sender, FirstTimeSetupDataReceivedEventArgs e);
}
