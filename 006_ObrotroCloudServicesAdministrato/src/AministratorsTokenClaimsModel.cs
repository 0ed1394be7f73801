/*
 * Holds the claims from an administrator's token: identifiers, email, group and admin group lists,
 * customer links, tokens, identity provider details and directory context.
 * DecompressGroupClaimsAsync returns it inside DecompressClaimsModelResponse after taking raw
 * claim pairs.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public class AministratorsTokenClaimsModel
    {
        public string UCOid { get; set; }
        public string UserId { get; set; }
        public bool? EmailVerified { get; set; }
        public string Email { get; set; }
        public IEnumerable<string> GroupClaims { get; set; }
        public IEnumerable<string> AdminGroups { get; set; }
        public UserClaims UserClaims { get; set; }
        public string LoginCustomerId { get; set; }
        /// <summary>
        /// Customers carries full CustomerModel entries, while LinkedCustomers holds only strings.
        /// </summary>
        public IEnumerable<CustomerModel> Customers { get; set; }
        public IEnumerable<string> LinkedCustomers { get; set; }
        public bool IsExternal { get; set; }
        public string Principal { get; set; }
        public string Locale { get; set; }
        public string AccessTokenScope { get; set; }
        public string RefreshToken { get; set; }
        public string AccessToken { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// RefreshExpiration is a non-nullable long, so it reads 0 when never set.
        /// </summary>
        public long RefreshExpiration { get; set; }
        public string AuthenticationAlias { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public IEnumerable<string> AuthenticationMethods { get; set; }
        public string Aud { get; set; }
        public string Idp { get; set; }
        public IEnumerable<string> PreviousIdps { get; set; }
        public DiscoveryModel Discovery { get; set; }
        public DirectoryContextClaim DirectoryContextClaim { get; set; }
    }
}
