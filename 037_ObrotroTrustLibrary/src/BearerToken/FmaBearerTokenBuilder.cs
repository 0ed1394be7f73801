using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Security.Principal;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// A bearer token is an opaque credential provided by the identity author
    /// in WAD mode that represents a user in claims authentication mode.  It is
    /// usable by all brokering infrastructure and API providers as the native
    /// claims credentials in claims mode.  In WAD mode, it serves as an additional
    /// credential provided to cloud APIs.
    /// </summary>
    public sealed class FmaBearerTokenBuilder : IBearerData
    {
        /// <summary>
        /// Defaults to empty rather than null, so the claim is always serialized as a JSON array.
        /// </summary>
        public IReadOnlyCollection<string> AdminGroups { get; internal set; } = Array.Empty<string>();

        public IReadOnlyCollection<string> AuthenticationMethods { get; internal set; }

        private string displayName;
        /// <summary>
        /// Falls back to Name when unset, so the displayName claim is never null.
        /// </summary>
        public string DisplayName { get => string.IsNullOrEmpty(displayName) ? Name : displayName; internal set => displayName = value; }

        public string Email { get; internal set; }

        /// <summary>
        /// The default holds a single entry with the on-premises customer id.
        /// </summary>
        public IReadOnlyCollection<CustomerData> Customers { get; internal set; } = new[] { new CustomerData() };

        public string Name { get; internal set; } = string.Empty;

        public string OnBehalfOf { get; internal set; }

        /// <summary>
        /// This is the expiration of subesquent retrieval
        /// </summary>
        public DateTime RefreshExpirationDate { get; internal set; } = DateTime.UtcNow + TimeSpan.FromDays(1);

        public string Principal { get; internal set; }

        public IReadOnlyCollection<SecurityIdentifier> SecondaryIds { get; internal set; }

        public UserData User { get; internal set; }

        public string UserId { get; internal set; }

        [SupportedOSPlatform("windows")]
        private Dictionary<string, object> Claims()
        {
            // Nested objects are put in as JSON strings, not sub-objects, so readers must parse
            // those claim values a second time.
            var claims = new Dictionary<string, object> {
                { "ctx_admin_groups", JsonConvert.SerializeObject(AdminGroups, IgnoreNullJsonSettings) },
                { "customers", JsonConvert.SerializeObject(Customers, IgnoreNullJsonSettings) },
                { "displayName", DisplayName },
                { "name", Name ?? string.Empty },
                { "on_behalf_of", OnBehalfOf ?? string.Empty },
                { "refresh_expiration", EpochTimeHandling.ConvertToMsUnixTime(RefreshExpirationDate) },
                { "sub", GetSubjectForClaims(UserId) }
            };
            if (AuthenticationMethods != null)
            {
                claims.Add("amr", AuthenticationMethods);
            }
            if (!string.IsNullOrEmpty(Email))
            {
                claims.Add("email", Email);
                // The address is always marked unverified; the builder has no way to set this.
                claims.Add("email_verified", false);
            }
            if (Principal != null)
            {
                claims.Add("principal", Principal);
            }
            if (SecondaryIds != null && SecondaryIds.Count > 0)
            {
                var secondaryIds =
                    JsonConvert.SerializeObject(SecondaryIds.Select(id => id.ToString()),
                        IgnoreNullJsonSettings);

                // Secondary SIDs are gzipped and base64-encoded to keep the token short; they are
                // read back with DecompressBase64StringToString.
                claims.Add("ctx_auth_secondary_ids", Compression.CompressStringToBase64String(secondaryIds));
            }
            if (User != null)
            {
                claims.Add("ctx_user", JsonConvert.SerializeObject(User, IgnoreNullJsonSettings));
            }
            if (UserId != null)
            {
                claims.Add("user_id", UserId);
            }
            return claims;
        }

        /// <summary>
        /// Create a Jwt Token.
        /// </summary>
        /// <param name="tokenHandler">The Obrotro token handler.</param>
        /// <param name="lifetime">The lifetime of the Jwt token.</param>
        /// <returns>The string representation of the Jwt token.</returns>
        /// <exception cref="ArgumentNullException"> tokenHandler is null.</exception>
        [SupportedOSPlatform("windows")]
        public string CreateToken(FmaTokenHandler tokenHandler, TimeSpan lifetime)
        {
            if (tokenHandler == null)
            {
                throw new ArgumentNullException(nameof(tokenHandler));
            }

            return tokenHandler.CreateToken(Claims(), lifetime);
        }

        [SupportedOSPlatform("windows")]
        public ReadOnlyBearerData CreateReadOnlyBearerData(FmaTokenHandler tokenHandler, TimeSpan lifetime)
        {
            if (tokenHandler == null)
            {
                throw new ArgumentNullException(nameof(tokenHandler));
            }
            return new ReadOnlyBearerData(tokenHandler.CreateToken(Claims(), lifetime));
        }

        private static string GetSubjectForClaims(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                // A missing user id yields a random subject, so two tokens built without one never
                // share a sub.
                return Guid.NewGuid().ToString();
            }

            return userId;
        }

        private static readonly JsonSerializerSettings IgnoreNullJsonSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore
        };
    }
}
