/*
 * Immutable holder for a device identity string, set once through the constructor and exposed
 * read-only.
 */
namespace Lanrilio.Elemental.FenXT
{
    public class FenXTIdentity
    {
        #region Properties

        public string Uuid { get; }

        #endregion

        #region Constructors

        public FenXTIdentity(string uuid)
        {
            Uuid = uuid;
        }

        #endregion
    }
}
