using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// The named event the service (015) sets once its WCF endpoint can be connected to, and resets
    /// while it (re)starts; the front-end (018) waits on it before connecting.
    /// </summary>
    public static class ServiceCommunicationWaitHandle
    {
        /// <summary>
        /// Global, so the service's session and the users' sessions share the one event.
        /// </summary>
        public const string NAME = "Global\\Lanrilio.Elemental.Cobra.ServiceCommunication";

        /// <summary>
        /// Opens the event, or creates it (not set) if it does not exist yet.
        /// </summary>
        /// <param name="createdNew">True if the event was created by this call.</param>
        /// <param name="user">The account, besides the current one, that may wait on and set the event;
        /// null for every authenticated user.</param>
        public static EventWaitHandle GetWaitHandle(out bool createdNew, string user)
        {
            var security = new EventWaitHandleSecurity();
            var rights = EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify;
            try
            {
                security.AddAccessRule(new EventWaitHandleAccessRule(WindowsIdentity.GetCurrent().User, rights, AccessControlType.Allow));
            }
            catch (NotImplementedException)
            {
                // Mono has no Windows accounts (WindowsIdentity.User is not implemented): there the
                // named event is made without access rules.
                return new EventWaitHandle(false, EventResetMode.ManualReset, NAME, out createdNew);
            }
            if (string.IsNullOrEmpty(user))
                security.AddAccessRule(new EventWaitHandleAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null), rights, AccessControlType.Allow));
            else
                security.AddAccessRule(new EventWaitHandleAccessRule(user, rights, AccessControlType.Allow));

            return new EventWaitHandle(false, EventResetMode.ManualReset, NAME, out createdNew, security);
        }
    }
}
