/*
 * Declares a member that accepts an array of user data ids.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public interface ISetUserDataIds {

        void SetUserDataIds(string[] userDataIds);
    }

}
