/*
 * Constant strings that build WCF action URIs; SERVICE_NAMESPACE appends "IWcfService/" to
 * NAMESPACE.
 */
namespace Lanrilio.Elemental.Cobra.WcfServiceClient {

  public static class WcfConfig {
    public const string NAMESPACE = "http://lanrilio.eu/cobra/";

    public const string SERVICE_NAMESPACE = NAMESPACE + "IWcfService/";

    public const string RESPONSE = "Response";
  }
}
