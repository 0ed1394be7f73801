using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Principal;
using Obrotro.CloudServices.Logging;
using Obrotro.Trust.Library.BearerToken;
using Microsoft.IdentityModel.Tokens;
using System.Text;
using System.IdentityModel.Tokens.Jwt;
using Newtonsoft.Json;
using System.Runtime.Versioning;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// A class containing data from a bearer authentication token.
    /// </summary>
    [DataContract]
    public class ReadOnlyBearerData : IBearerData
    {
        /// <summary>
        /// reference to handler for reading data used in the read-only constructor specifically.
        /// Uses a null logger.
        /// </summary>
        private static readonly FmaTokenHandler ReadOnlyHandler = new FmaTokenHandler(log: null);

        /// <summary>
        /// Create a BearerData instance with the data in a token.
        /// </summary>
        /// <param name="bearerToken">A JWT token containing claims.  If this value was provided by calling CreateToken, then the token
        /// is valid and verified.  Otherwise the signature is not checked, so the the provenance of the token should be evaluated before
        /// accepting it.</param>
        /// <param name="handler">The FmaTokenHandler instance to use when reading the token.  Should be configured correctly to match
        /// the platform and trust configuration of the environment.  This parameter is optional; if null, a default instance will
        /// be created and used to read the token.  When CreateToken is called the supplied handler will be used.</param>
        public ReadOnlyBearerData(string bearerToken, FmaTokenHandler handler = null)
        {
            // The raw string is kept as given, so GenerateTokenHashValue hashes exactly what the
            // caller passed.
            Token = bearerToken;
            if (handler == null)
                handler = ReadOnlyHandler;
            FmaTokenValidationResult validationResult = FmaTokenValidationResult.Ok;
            // The signature is not checked. Parse exceptions are rethrown by ReadSecurityToken, so
            // a malformed string throws from this constructor.
            JwtSecurityToken readToken = handler.ReadSecurityToken(bearerToken, false, out validationResult);
            // A null read result becomes an empty token, so property getters never dereference
            // null. Claim getters then return null or their defaults.
            jwtToken = readToken ?? new JwtSecurityToken();
            jwtPayload = jwtToken.Payload ?? new JwtPayload();
        }

        /// <summary>
        /// Create a BearerData instance with the data in a token.  Not exposed outside the assembly; the instance will come from
        /// a handler.
        /// </summary>
        /// <param name="bearerToken">A JWT token containing claims.</param>
        /// <param name="token">An instance of JWT token, prepared by a separate handler which validated the token before it was given here.  This eliminates the need
        /// for reading and validating the token again.</param>
        internal ReadOnlyBearerData(string bearerToken, JwtSecurityToken token)
        {
            // The token must not be null, because its Payload is read on the next line.
            Token = bearerToken;
            jwtToken = token;
            jwtPayload = jwtToken.Payload ?? new JwtPayload();
        }

        /// <summary>
        /// The token from which this instance's data was retrieved, or null if the instance was
        /// constructed manually (eg: ReadOnlyBearerData()).
        /// </summary>
        public string Token { get; }

        /// <summary>
        /// Stores reference to the JwtSecurityToken which produced the data in this BearerData instance.
        /// </summary>
        private readonly JwtSecurityToken jwtToken;

        /// <summary>
        /// A reference to the claims inside the jwt token.
        /// </summary>
        private readonly JwtPayload jwtPayload;

        /// <summary>
        /// Backing field for the string produced when serializing the instance in a JSON object with appropriate settings
        /// for reading the object in a log file.  String is immutable, so it is evaluated one time.
        /// </summary>
        private string traceSafeJsonString;

        /// <summary>
        /// Gets a string containing the result of calling JsonConvert.SerializeObject on the instance with the TraceSafeSetting.
        /// </summary>
        public string TraceSafeJsonString => traceSafeJsonString ?? (traceSafeJsonString = CreateTraceSafeJsonString());

        /// <summary>
        /// Serialize the instance to a JSON object optimized for readability in log files.  Called from TraceSafeJsonString.
        /// </summary>
        /// <returns>The tokenized json.</returns>
        private string CreateTraceSafeJsonString()
        {
            // Any serialization failure yields an empty string. Because that is not null, the
            // empty result is also cached and never retried.
            try
            {
                return JsonConvert.SerializeObject(this, TraceSafeSetting);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Settings used to tokenize memeber of this class.
        /// </summary>
        internal static JsonSerializerSettings TraceSafeSetting =>
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Error = (sender, args) =>
                {
                    // Handle errors by swallowing them.  The current serializer cannot represent null collections, which appears
                    // the BearerData.  Ignore null values will abort serialization of members that are null, which eliminates the
                    // possible error condition.  At some point, serializer changes will allow this type of compliance.
                    args.ErrorContext.Handled = true;
                }
            };
        
        /// <summary>
        /// Generate a hash of the token with which this instance was created.
        /// </summary>
        /// <returns>A hash of the backing bearer token.</returns>
        /// <exception cref="System.InvalidOperationException">Token is null.</exception>
        public byte[] GenerateTokenHashValue()
        {
            // Only instances built from a non-empty token string can be hashed.
            if (string.IsNullOrEmpty(Token))
            {
                throw new InvalidOperationException("Hash value can only be computed for an instance of BearerData which was instantiated using an existing token.");
            }
            // UTF-8 bytes of the compact token. SHA-256 always yields 32 bytes, and the same token
            // string always gives the same hash.
            byte[] rawData = Encoding.UTF8.GetBytes(Token);
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(rawData);
            }
        }

        /// <summary>
        /// Gets the list of groups for which the user has administrative rights.
        /// </summary>
        /// <value>The administrator groups.</value>
        public IReadOnlyCollection<string> AdminGroups => adminGroups ??
                                                          (adminGroups = this.GetJsonClaim<IReadOnlyCollection<string>>(ClaimNames.AdminGroups, Array.Empty<string>()));

        /// <summary>
        /// Cached after the first read. An absent claim caches an empty array, so the payload is
        /// read only once. Invalid JSON throws from GetJsonClaim.
        /// </summary>
        private IReadOnlyCollection<string> adminGroups;

        /// <summary>
        /// Gets the list used to compare the current user as a valid alias principal.
        /// </summary>
        /// <value>The comma delimited list of valid alias.</value>
        public string AliasClaims => GetStringClaim(ClaimNames.AliasClaims);

        /// <summary>
        /// Gets the audience(s) to which the token is scoped/limited.
        /// </summary>
        /// <value>A list containing the token's audience.</value>
        public IReadOnlyCollection<string> Audience => (IReadOnlyCollection<string>)jwtPayload.Aud;

        /// <summary>
        /// Gets the authentication alias.
        /// </summary>
        /// <value>The authentication alias.</value>
        public string AuthenticationAlias => GetStringClaim(ClaimNames.AuthenticationAlias);

        /// <summary>
        /// Gets the authentication methods used to create this instance.
        /// </summary>
        /// <value>The authentication methods.</value>
        public IReadOnlyCollection<string> AuthenticationMethods
        {
            get
            {
                // An absent amr claim gives null, not an empty list.
                if (!jwtPayload.TryGetValue(ClaimNames.AuthenticationMethods, out var claim))
                    return null;

                string methodsString = claim.ToString();

                try
                {
                    // JSON array text such as ["pwd","mfa"] yields its items. Text that is not
                    // valid JSON, such as pwd, becomes a one-item list.
                    return JsonConvert.DeserializeObject<IReadOnlyCollection<string>>(methodsString);
                }
                catch (Exception)
                {
                    return new[]
                    {
                        methodsString
                    };
                }
            }
        }

        /// <summary>
        /// Gets list of accessible customer data.
        /// </summary>
        [DataMember(Name = ClaimNames.Customers)]
        public IReadOnlyCollection<CustomerData> Customers => customers ??
                                                              (customers = this.GetJsonClaim<IReadOnlyCollection<CustomerData>>(ClaimNames.Customers, null));

        /// <summary>
        /// The default is null, so when the claim is absent nothing is cached and each access reads
        /// the payload again.
        /// </summary>
        private IReadOnlyCollection<CustomerData> customers;

        /// <summary>
        /// Gets the actual/calculated display name for this user.
        /// </summary>
        /// <value>The name of the display.</value>
        [DataMember(Name = ClaimNames.DisplayName)]
        public string DisplayName => GetStringClaim(ClaimNames.DisplayName) ?? Name;

        /// <summary>
        /// Gets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email => GetStringClaim(ClaimNames.Email);

        /// <summary>
        /// Gets a flag indicating whether or not the user email has been verified.
        /// </summary>
        /// <value><c>true</c> if email has been verified; otherwise, <c>false</c>.</value>
        public bool EmailVerified => GetBoolClaim(ClaimNames.EmailVerified);

        /// <summary>
        /// Gets the expiration, for compatibility with the code used to access the docker implementation of this library.
        /// </summary>
        /// <value>The expiration.</value>
        public long? Expiration => jwtPayload.Expiration;

        /// <summary>
        /// Gets the expiration date.
        /// </summary>
        /// <value>The expiration date.</value>
        [DataMember(Name = ClaimNames.Expiration)]
        public DateTime ExpirationDate => jwtToken.ValidTo;  // Must call ValidTo explicitly; this member breaks serializer if use implicitly by the GetJsonClaim call.

        /// <summary>
        /// Gets a flag that indicates whether or not the BearerData's expiration date has passed.
        /// </summary>
        public bool IsExpired => ExpirationDate < DateTime.UtcNow;

        /// <summary>
        /// Gets the issuer.
        /// </summary>
        /// <value>The issuer.</value>
        [DataMember(Name = ClaimNames.Issuer)]
        public string Issuer => jwtToken.Issuer;  // Use of the JwtSecurityToken directly is preferred as the claim in Jwt does not have a validity check.

        /// <summary>
        /// Gets the boolean value of whether current user can be refreshed
        /// </summary>
        /// <value>if current user can be refreshed</value>
        public bool IsRefreshAllowed => RefreshExpirationDate > DateTime.UtcNow;

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = ClaimNames.Name)]
        public string Name => GetStringClaim(ClaimNames.Name);

        /// <summary>
        /// Gets the on behalf of.
        /// </summary>
        /// <value>The on behalf of.</value>
        public string OnBehalfOf => GetStringClaim(ClaimNames.OnBehalfOf);

        /// <summary>
        /// Gets the principal.
        /// </summary>
        /// <value>The principal.</value>
        [DataMember(Name = ClaimNames.Principal)]
        public string Principal => GetStringClaim(ClaimNames.Principal);

        /// <summary>
        /// This time a session refresh has to occur with the current user.
        /// If this time is passed then the session cannot be refreshed.
        /// </summary>
        public long RefreshExpiration => GetLongClaim(ClaimNames.RefreshExpiration, 0);

        /// <summary>
        /// This time a session refresh has to occur with the current user.
        /// If this time is passed then the session cannot be refreshed.
        /// This is converted from the epoch time format
        /// </summary>
        [DataMember(Name = ClaimNames.RefreshExpiration)]
        public DateTime RefreshExpirationDate => EpochTimeHandling.ConvertFromMsUnixTime(RefreshExpiration);

        /// <summary>
        /// A list of ids in SecurityIdentifier format.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public IReadOnlyCollection<SecurityIdentifier> SecondaryIds => decompressedSecondaryIds ??
                                                                       (decompressedSecondaryIds = decompressSecondaryIds());

        [SupportedOSPlatform("windows")]
        private IReadOnlyCollection<SecurityIdentifier> decompressSecondaryIds()
        {
            // The claim holds a base64 compressed JSON array of SID strings. Absent or empty gives
            // null, and an invalid SID string throws from the SecurityIdentifier constructor.
            string moreIds = CompressedSecondaryIds;
            if (String.IsNullOrEmpty(moreIds))
                return null;
            return JsonConvert.DeserializeObject<IEnumerable<string>>(Compression.DecompressBase64StringToString(moreIds)).Select(id => new SecurityIdentifier(id)).ToArray();
        }

        /// <summary>
        /// A null result is not cached, so an absent claim is looked up again on each access.
        /// </summary>
        private IReadOnlyCollection<SecurityIdentifier> decompressedSecondaryIds;

        /// <summary>
        /// The list of ids in string format. 
        /// </summary>
        private string CompressedSecondaryIds => GetStringClaim(ClaimNames.SecondaryIds);

        /// <summary>
        /// Gets the subject.
        /// </summary>
        /// <value>The subject.</value>
        [DataMember(Name = ClaimNames.Subject)]
        public string Subject => jwtToken.Subject;  // Don't use jwtPayload because it has "sub" manually mapped to JwtRegisteredClaimNames, which is different. When forming a JWT token, the EnumerateClaims code won't use the serializer to render the claims correctly. 

        /// <summary>
        /// Gets the user information.
        /// </summary>
        /// <value>The user.</value>
        public UserData User => user ?? (user = this.GetJsonClaim<UserData>(ClaimNames.User, null));

        /// <summary>
        /// As with customers, a null result is not cached and is re-read on each access.
        /// </summary>
        private UserData user;

        /// <summary>
        /// Gets the user ID.
        /// </summary>
        /// <value>The user id.</value>
        [DataMember(Name = ClaimNames.UserId)]
        public string UserId => GetStringClaim(ClaimNames.UserId);

        /// <summary>
        /// Gets the system aliases as a flag enumeration.
        /// </summary>
        /// <value>The system aliases.</value>
        public string SystemAliases => GetStringClaim(ClaimNames.SystemAliases);

        /// <summary>
        /// Create a bearer token using these claims.
        /// </summary>
        /// <param name="handler">The handler to use when creating the token</param>
        /// <param name="lifetime">The lifetime of the token.</param>
        /// <returns>A jwt token in string format.</returns>
        public string CreateToken(FmaTokenHandler handler, TimeSpan? lifetime = default(TimeSpan?))
        {
            // Signs the payload read from the source token. The source token's own signature plays
            // no part in the new token.
            if (handler != null)
                return handler.CreateToken(jwtToken.Payload, lifetime);
            throw new ArgumentNullException(nameof(handler));
        }

        /// <summary>
        /// Validate that the this instance represents authorization to perform the same tasks as another BearerData instance.
        /// </summary>
        /// <param name="bearerData">The bearerdata instance to compare.</param>
        /// <returns><c>true</c> if the instances both represent authorization to perform the same tasks.</returns>
        public bool IsEquivalentAuth(ReadOnlyBearerData bearerData)
        {
            return BearerDataUtils.IsEquivalentAuth(this, bearerData);
        }

        /// <summary>
        /// Look for a claim of the specified type and return it in string format.
        /// </summary>
        /// <param name="claimName">The claims name.</param>
        /// <returns>The value as a string, or null if it wasn't found.</returns>
        private string GetStringClaim(string claimName)
        {
            // A present value is converted with ToString, so non-string values come back in
            // whatever text form their stored type produces.
            if (!jwtPayload.TryGetValue(claimName, out var value))
                return null;

            return value.ToString();
        }

        /// <summary>
        /// Look for a claim of the specified type and return it in boolean format.
        /// </summary>
        /// <param name="claimName">The claims name.</param>
        /// <param name="defaultValue">The value to return if the claim isn't present or is malformed.</param>
        /// <returns>bool. Value of claim given.</returns>
        private bool GetBoolClaim(string claimName, bool defaultValue = false)
        {
            if (jwtPayload.TryGetValue(claimName, out var value))
            {
                // Accepts a stored bool or text that bool.TryParse understands, such as "true" or
                // "False". Anything else, e.g. 1, gives the default.
                if (value is bool boolValue)
                    return boolValue;

                if (bool.TryParse(value.ToString(), out var tryParseBool))
                    return tryParseBool;
            }

            return defaultValue;
        }

        /// <summary>
        /// Get the date which the refresh route can execute until. 
        /// </summary>
        /// <param name="claimName">The name of the claim.</param>
        /// <param name="defaultValue">Default Value that will be retured.</param>
        /// <returns>long. The value of the date time for the refresh for the current user.</returns>
        private long GetLongClaim(string claimName, long defaultValue = 0)
        {
            if (jwtPayload.TryGetValue(claimName, out var value))
            {
                // Stored int and long values are used directly. Other values are parsed as
                // invariant integer text, so "1700000000000" works, while "1.5" falls back to the
                // default.
                if (value is long)
                    return (long) value;
                if (value is int)
                    return (int) value;
                if (long.TryParse(value.ToString(), System.Globalization.NumberStyles.Integer, 
                    System.Globalization.CultureInfo.InvariantCulture, out long tryParseLong))
                    return tryParseLong;
            }

            return defaultValue;
        }

        /// <summary>
        /// Look for a claim of the specified type and return it deserialized from a JSON string.
        /// </summary>
        /// <typeparam name="T">The type of object serialized in the claim.</typeparam>
        /// <param name="claimName">The name of the claim.</param>
        /// <param name="defaultValue">Default Value that will be retured.</param>
        /// <returns>T, The deserialized claim data</returns>
        private T GetJsonClaim<T>(string claimName, T defaultValue = default(T))
        {
            // An absent claim gives the supplied default. A present claim whose text is not valid
            // JSON for T throws to the caller.
            if (!jwtPayload.TryGetValue(claimName, out var value))
                return defaultValue;

            return JsonConvert.DeserializeObject<T>(value.ToString());
        }
    } // public class ReadOnlyBearerData
} // namespace Obrotro.Trust.Library.BearerToken
