/*
 * Declares the handler signature receiving a sender and material-library arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void MaterialLibraryHandler(object sender, MaterialLibraryEventArgs e);
}
