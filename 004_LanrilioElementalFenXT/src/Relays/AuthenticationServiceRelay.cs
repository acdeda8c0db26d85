/*
 * Wraps the generated gRPC AuthenticationService client behind IAuthenticationServiceRelay, which
 * callers can depend on instead of the concrete client. Each method forwards its request
 * synchronously to the client built from the given channel and returns the response unchanged.
 */
using Grpc.Core;

namespace Lanrilio.Elemental.FenXT.Relays
{
    public interface IAuthenticationServiceRelay
    {
        #region Instance methods

        SignInResponse Signin(SignInRequest request);

        SignInResponse Signin(SignInRequest request, Metadata metadata);

        ValidateResponse Validate(ValidateRequest request, Metadata metadata);

        #endregion
    }

    public class AuthenticationServiceRelay : IAuthenticationServiceRelay
    {
        #region Fields

        /// <summary>
        /// Protected, so derived relays can reach or replace the client.
        /// </summary>
        protected AuthenticationService.AuthenticationServiceClient client;

        #endregion

        #region Constructors

        public AuthenticationServiceRelay(Channel channel) => client = new AuthenticationService.AuthenticationServiceClient(channel);

        #endregion

        #region Instance methods

        /// <summary>
        /// Sends no extra headers. The overload below passes Metadata through, such as headers
        /// built with HeaderFactory.
        /// </summary>
        public SignInResponse Signin(SignInRequest request) => client.SignIn(request);

        public SignInResponse Signin(SignInRequest request, Metadata metadata) => client.SignIn(request, metadata);

        public ValidateResponse Validate(ValidateRequest request, Metadata metadata) => client.Validate(request, metadata);
        #endregion
    }
}
