/*
 * Declares the handler signature receiving named-storable-holders event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void NamedStorableHoldersHandler(object sender, NamedStorableHoldersEventArgs e);
}
