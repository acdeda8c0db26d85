/*
 * Declares the handler signature receiving a sender and material-libraries arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void MaterialLibrariesHandler(object sender, MaterialLibrariesEventArgs e);
}
