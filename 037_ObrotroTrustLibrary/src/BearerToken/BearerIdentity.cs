using System.Security.Principal;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// The BearerIdentity stores authentication information for all identities
    ///  provided by a BearerAuthToken.
    /// </summary>
    public class BearerIdentity : IIdentity
    {
        /// <summary>
        /// Get the bearer data.
        /// </summary>
        public ReadOnlyBearerData BearerData { get; private set; }

        /// <summary>
        /// The token string is parsed by ReadOnlyBearerData; authenticated is taken on trust from
        /// the caller and not derived from the token.
        /// </summary>
        public BearerIdentity(string bearerToken, bool authenticated)
        {
            IsAuthenticated = authenticated;
            BearerData = new ReadOnlyBearerData(bearerToken);
        }

        /// <summary>
        /// Gets the type of authentication used.
        /// This returns a fixed string for Always Authenticated Identities.
        /// </summary>
        public string AuthenticationType => GetType().Name;

        /// <summary>
        /// Gets a value that indicates whether the user has been authenticated.
        /// </summary>
        public bool IsAuthenticated { get; private set; }

        /// <summary>
        /// Gets the name of the current user.
        /// </summary>
        public string Name => BearerData.UserId;

        /// <summary>
        /// The principal this identity is used to represent/act as.
        /// </summary>
        public string User => BearerData.Principal;

        /// <summary>
        /// The email address associated with this identity.
        /// </summary>
        public string UserEmail => BearerData.Email;
    }
}
