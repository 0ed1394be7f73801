namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// Supports claim name reuse across the library.
    /// </summary>
    internal static class ClaimNames
    {
        /// <summary>
        /// The user id
        /// </summary>
        public const string UserId = "user_id";

        /// <summary>
        /// The principal
        /// </summary>
        public const string Principal = "principal";

        /// <summary>
        /// Secondary Ids
        /// </summary>
        public const string SecondaryIds = "ctx_auth_secondary_ids";

        /// <summary>
        /// The display name
        /// </summary>
        public const string DisplayName = "displayName";

        /// <summary>
        /// The refresh expiration
        /// </summary>
        public const string RefreshExpiration = "refresh_expiration";

        /// <summary>
        /// The customers
        /// </summary>
        public const string Customers = "customers";

        /// <summary>
        /// The admin groups
        /// </summary>
        public const string AdminGroups = "ctx_admin_groups";

        /// <summary>
        /// The user information
        /// </summary>
        public const string User = "ctx_user";
        /// <summary>
        /// The sub
        /// </summary>
        public const string Subject = "sub";
        /// <summary>
        /// The email
        /// </summary>
        public const string Email = "email";
        /// <summary>
        /// The email verified
        /// </summary>
        public const string EmailVerified = "email_verified";
        /// <summary>
        /// The authentication methods
        /// </summary>
        public const string AuthenticationMethods = "amr";
        /// <summary>
        /// The authentication alias
        /// </summary>
        public const string AuthenticationAlias = "ctx_auth_alias";
        /// <summary>
        /// The name
        /// </summary>
        public const string Name = "name";
        /// <summary>
        /// The issuer
        /// </summary>
        public const string Issuer = "iss";
        /// <summary>
        /// The expiration
        /// </summary>
        public const string Expiration = "exp";
        /// <summary>
        /// The alias claims
        /// </summary>
        public const string AliasClaims = "ctx_auth_alias_claims";
        /// <summary>
        /// The system aliases
        /// </summary>
        public const string SystemAliases = "ctx_system_aliases";
        /// <summary>
        /// The audience
        /// </summary>
        public const string Audience = "aud";
        /// <summary>
        /// The on behalf of
        /// </summary>
        public const string OnBehalfOf = "on_behalf_of";
    }
}
