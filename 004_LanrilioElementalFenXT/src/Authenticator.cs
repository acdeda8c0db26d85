using Lanrilio.Elemental.FenXT.Relays;
using Lanrilio.Elemental.FenXT.Utilities;
using Grpc.Core;
using NLog;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Timers;

namespace Lanrilio.Elemental.FenXT
{
    /// <summary>
    /// This class is designed responsible for logging in to FenXT and handing out authentication
    /// in the form of headers.
    /// </summary>
    public class Authenticator : IDisposable
    {
        public static readonly int BUFFERTIME = 600000; // 10 minute buffer.

        private static Logger logger = LogManager.GetCurrentClassLogger();

        private Metadata metadata;

        protected readonly IAuthenticationServiceRelay authServiceRelay;

        // Token refresh stuff
        private Timer refreshTimer;

        // The login's credentials, to sign in again when the token has expired.
        private UserPasswordCredentials credentials;

        /// <summary>
        /// Creates a new FenXT Authentication layer
        /// </summary>
        /// <param name="authServiceRelay"></param>
        public Authenticator(IAuthenticationServiceRelay authServiceRelay)
        {
            this.authServiceRelay = authServiceRelay;
            this.Metadata = new LockableRelay<Metadata>(() => metadata, value => metadata = value);
        }

        /// <summary>
        /// Thread safe way to request FenXT headers once login is successful.
        /// </summary>
        public LockableRelay<Metadata> Metadata { get; }

        /// <summary>
        /// Note: you should not call this method after already logging in.
        /// </summary>
        /// <param name="cred">
        /// Any credentials that are implemented and whitelisted.
        /// </param>
        /// <returns>
        /// If login is successful</returns>
        public bool LogIn(ICredentials cred)
        {
            if (cred is UserPasswordCredentials userPass)
            {
                try
                {
                    var request = new SignInRequest();
                    request.Username = userPass.User;
                    request.Password = userPass.Password.ToUnicode();
                    var response = authServiceRelay.Signin(request);

                    // Tack authorization into the header
                    Metadata.Write(
                        HeaderFactory.New
                        .Add(new Metadata.Entry("authorization", "bearer " + response.AccessToken))
                        .Metadata
                    );

                    credentials = userPass;
                    refreshTimer = new System.Timers.Timer(BUFFERTIME);
                    refreshTimer.Elapsed += RefreshTimer_Elapsed;
                    refreshTimer.Start();

                    return true;
                }
                catch (RpcException e)
                {
                    logger.Error(e, "LogIn attempt failed: " + e.Message);
                }
            }
            return false;
        }

        public void Dispose()
        {
            refreshTimer?.Stop();
            refreshTimer?.Dispose();
        }

        /// <summary>
        /// Blocks a read access from Metadata
        /// in order to decide if we're going to renew the metadata.
        /// </summary>
        public void Refresh()
        {
            try
            {
                Metadata.DenyRead();
                var request = new ValidateRequest();
                if (authServiceRelay.Validate(request, metadata).IsValid)
                {
                    refreshTimer.Interval = BUFFERTIME;
                }
                else
                {
                    // An expired token is renewed by signing in again with the login's credentials.
                    var signIn = new SignInRequest { Username = credentials.User, Password = credentials.Password.ToUnicode() };
                    metadata = HeaderFactory.New
                        .Add(new Metadata.Entry("authorization", "bearer " + authServiceRelay.Signin(signIn).AccessToken))
                        .Metadata;
                }

            }
            catch (RpcException e)
            {
                logger.Warn(e, "Auth refresh failed.");
            }
            finally
            {
                // Writing the headers back releases the read block DenyRead took.
                Metadata.Write(metadata);
                if (refreshTimer != null)
                {
                    refreshTimer.Interval = BUFFERTIME;
                }
            }
        }

        private void RefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Refresh();
        }
    }
}
