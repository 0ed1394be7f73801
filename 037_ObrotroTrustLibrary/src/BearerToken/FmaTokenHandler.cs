/*
 * Creates signed JWT bearer tokens from a claim dictionary and reads or validates incoming tokens
 * back into flat string claim dictionaries. One set of signing credentials serves both directions:
 * CreateToken signs with it, and GetValidationParameters hands its key to the validator, together
 * with the fixed issuer list and the options in TokenRequirement. Reading goes from the public
 * ValidateToken and TryValidateToken overloads through ReadToken and ReadClaims to
 * ReadSecurityToken, which does the actual parsing or validation and sets the result code. Each
 * step returns null when the step below it failed, and exceptions from the underlying handler are
 * logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Cryptography;
using Obrotro.CloudServices.Logging;
using Microsoft.IdentityModel.Tokens;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// Instances hold no state that changes after construction, so the same credentials,
    /// requirement and logger apply to every token created or read.
    /// </summary>
    public sealed class FmaTokenHandler
    {
        // Configuration for the token handler.
        public FmaTokenRequirement TokenRequirement { get; }

        // The value of the 'iss' claim when the token is created.
        public const string IssuerName = "fma";

        // Header properties
        public const string JwtAlgorithm = "alg";

        // The token handler, initialized by constructor.
        private readonly JwtSecurityTokenHandler _tokenHandler;

        // Configuration for creating tokens.
        private readonly SigningCredentials _signingCredentials;

        // The logging tool being used.
        private readonly ILogger _log;

        /// <summary>
        /// Create a handler for validation of tokens.
        /// </summary>
        /// <param name="requirements">Security requirements for token validation.</param>
        /// <param name="log">Logging instance for low-level message logging.</param>
        public FmaTokenHandler(FmaTokenRequirement? requirements = default(FmaTokenRequirement?), ILogger log = null)
            : this((SigningCredentials)null, requirements, log)
        {
        }

        /// <summary>
        /// Create a handler for creation of tokens.
        /// </summary>
        /// <param name="signingKey">The private key used to seal the content of the token.  For asymmetric encryption, use RSA.</param>
        /// <param name="requirement">Security requirements for the tokens being created.</param>
        /// <param name="log">Logging instance for low-level message logging.</param>
        public FmaTokenHandler(RSA signingKey, FmaTokenRequirement? requirement = default(FmaTokenRequirement?), ILogger log = null)
            : this(CreateSigningCredentials(signingKey), requirement, log)
        {
        }


        /// <summary>
        /// Create a handler for validation of tokens.
        /// </summary>
        /// <param name="signingCredentials">The security key used to validate the content of the token.</param>
        /// <param name="requirement">Security requirements for token validation.</param>
        /// <param name="log">Logging instance for low-level message logging.</param>
        public FmaTokenHandler(SigningCredentials signingCredentials, FmaTokenRequirement? requirement = default(FmaTokenRequirement?), ILogger log = null)
        {
            // A missing logger becomes a NullLogger so the other methods can call _log without
            // null checks; FromSigningKey gets its raw log argument and therefore uses log?.
            // instead.
            _log = log ?? new NullLogger();

            // if jsonwebtokens standards change for the inbound claims to be mapped differently please make changes here.
            _tokenHandler = new ObrotroJwtSecurityTokenHandler() { MapInboundClaims = false };

            // This may be null: the validation-only constructor passes null, and
            // CreateSigningCredentials returns null for a null key or a failed key wrap. The same
            // value signs created tokens and supplies IssuerSigningKey during validation.
            _signingCredentials = signingCredentials;
            // A null requirement becomes a default FmaTokenRequirement, whose null options fall
            // back to the defaults chosen in GetValidationParameters.
            TokenRequirement = requirement ?? new FmaTokenRequirement();
        }

        /// <summary>
        /// Create a FmaTokenHandler used to process and create tokens from a RSA Key.
        /// </summary>
        /// <param name="signingKey">The security key used to sign content in tokens.  This must be an instance of RSACryptoServiceProvider.</param>
        /// <param name="requirement">Security requirements for token validation.</param>
        /// <param name="log">Used to log messages within the handler.</param>
        /// <returns>An instance of FmaTokenHandler, or null if the signingKey was the wrong type in this platform.</returns>
        public static FmaTokenHandler FromSigningKey(RSA signingKey, FmaTokenRequirement? requirement = default(FmaTokenRequirement?), ILogger log = null)
        {
            // Unlike the RSA constructor, which quietly accepts a null key and ends up with null
            // credentials, this factory refuses a null key outright.
            if (signingKey == null)
                throw new ArgumentNullException(nameof(signingKey));
            // Any exception thrown while building the handler is logged as an error and becomes a
            // null return, so callers must check the result for null.
            try
            {
                return new FmaTokenHandler(CreateSigningCredentials(signingKey), requirement, log);
            }
            catch (Exception e)
            {
                log?.Write($"Failed to create handler from signing key, Exception: { e.Message }", LoggingLevel.Error, LoggingType.General);
                return null;
            }
        }

        /// <summary>
        /// Create a JWT bearer token containing custom claims.
        /// </summary>
        /// <param name="claims">Items to include as claims in the created token.</param>
        /// <param name="lifetime">The lifetime of the token.</param>
        /// <returns>A signed JWT token.</returns>
        public string CreateToken(IReadOnlyDictionary<string, object> claims, TimeSpan? lifetime = default(TimeSpan?))
        {
            // When the handler reports that it cannot write tokens, the method logs this and
            // returns null instead of throwing.
            if (!_tokenHandler.CanWriteToken)
            {
                _log.Write("Instance cannot write tokens.", LoggingLevel.Info);
                return null;
            }

            // One timestamp is taken so that iat, nbf and exp all derive from the same instant.
            // For example, a timestamp of 10:00 UTC with a one-hour lifetime gives iat and nbf of
            // 10:00 and exp of 11:00; with no lifetime, Expires stays null and the token carries
            // no expiry.
            DateTime timestamp = DateTime.UtcNow;
            // Claims whose key appears in FilteredClaimTypes are dropped before signing. Keys are
            // already unique because the source is a dictionary, and a null claims argument makes
            // the LINQ Where call throw ArgumentNullException.
            var descriptor = new SecurityTokenDescriptor()
            {
                Issuer = IssuerName,
                Claims = claims.Where(c => !FilteredClaimTypes.Contains(c.Key)).ToDictionary(x => x.Key, x => x.Value),
                SigningCredentials = _signingCredentials,
                Expires = lifetime.HasValue ? timestamp.Add(lifetime.Value) : (DateTime?)null,
                IssuedAt = timestamp,
                NotBefore = timestamp
            };

            _log.Write("Creating token.");
            // The descriptor is first turned into a token object and then serialized into the
            // compact JWT string that is returned.
            var securityToken = _tokenHandler.CreateToken(descriptor);

            _log.Write("Writing token.");

            return _tokenHandler.WriteToken(securityToken);
        }

        /// <summary>
        /// Validate and extract claims from an FMA JWT token.
        /// </summary>
        /// <param name="cwsToken">The token containing claims.</param>
        /// <returns>A dictionary of token claims, or null if the token failed to validate.</returns>
        public IDictionary<string, string> ValidateToken(string cwsToken)
        {
            // Always validates the token, so the result is null when validation reports anything
            // other than Ok.
            return ReadToken(cwsToken, true);
        }

        /// <summary>
        /// Validate or read the claims from an FMA JWT token.
        /// </summary>
        /// <param name="cwsToken">The token containing claims.</param>
        /// <param name="validate">Indicates that the token signature should be checked as part of the read operation.</param>
        /// <returns>A dictionary of token claims, or null if the token failed to validate and <paramref name="validate"/> was true.</returns>
        public IDictionary<string, string> ValidateToken(string cwsToken, bool validate)
        {
            // With validate set to false the token is only parsed, and its signature, issuer and
            // lifetime are not checked.
            return ReadToken(cwsToken, validate);
        }

        /// <summary>
        /// Attempt to Validate and extract claims from an FMA JWT token.
        /// </summary>
        /// <param name="cwsToken">The token containing claims.</param>
        /// <param name="claims">A dictionary of token claims, or null if the token failed to validate.</param>
        /// <returns>A flag indicating whether or not the token was successfully validated.</returns>
        /// <remarks>
        /// This method is implemented to support the pattern of code which makes use of an int init to report the actual state of
        /// validation.  It mimics the result of ReadToken(), but packages the result as a boolean return value with the output
        /// dictionary stored in a reference parameter. 
        /// </remarks>
        public bool TryValidateToken(string cwsToken, out IDictionary<string, string> claims)
        {
            // Keeps the boolean result and the claims, and discards the detailed result code.
            FmaTokenValidationResult result;
            return TryValidateToken(cwsToken, out claims, out result);
        }

        /// <summary>
        /// Attempt to Validate and extract claims from an FMA JWT token, providing details on the result of the attempt.
        /// </summary>
        /// <param name="cwsToken">The token containing claims.</param>
        /// <param name="claims">A dictionary of token claims, or null if the token failed to validate.</param>
        /// <param name="result">Validation result code.</param>
        /// <returns>A flag indicating whether or not the token was successfully validated.</returns>
        /// <remarks>
        /// This method is implemented to support the pattern of code which makes use of an int init to report the actual state of
        /// validation.  It mimics the result of ReadToken(), but packages the result as a boolean return value with the output
        /// dictionary stored in a reference parameter. 
        /// </remarks>
        public bool TryValidateToken(string cwsToken, out IDictionary<string, string> claims, out FmaTokenValidationResult result)
        {
            // The out parameter must have a value on the catch paths, so a token rejected by an
            // exception always reports InvalidFormat here, whether the cause was a bad signature,
            // an expired lifetime or a malformed string.
            result = FmaTokenValidationResult.InvalidFormat;
            try
            {
                // Reaching the return means no exception was thrown; a non-Ok result that comes
                // back without an exception still returns true, with claims set to null.
                claims = ReadToken(cwsToken, true, out result);
                return true;
            }
            catch (ArgumentException)
            {
                // Malformed token strings make the JWT handler throw ArgumentException, and it is
                // turned into a false return here.
                claims = null;
            }
            catch (Exception ex) when (ex is SecurityTokenException)
            {
                // Signature, issuer and lifetime failures raise SecurityTokenException subclasses,
                // and they are turned into a false return. Other exception types, such as the
                // InvalidOperationException from ReadSecurityToken, still propagate to the caller.
                claims = null;
            }

            return false;
        }

        /// <summary>
        /// Create a signing credential.
        /// </summary>
        /// <param name="signingKey">Private key for creating signatures.</param>
        /// <returns>An instance of SigningCredentials (or null if the key was null or failed to produce a credential for other reasons).</returns>
        private static SigningCredentials CreateSigningCredentials(RSA signingKey)
        {
            if (signingKey == null)
                return null;
            try
            {
                // Wraps the RSA key and fixes RSA-SHA256 as the signature algorithm, with SHA-256
                // as the digest, for every token this handler creates.
                return new SigningCredentials(new RsaSecurityKey(signingKey),
                    SecurityAlgorithms.RsaSha256Signature, SecurityAlgorithms.Sha256Digest);
            }
            catch (Exception)
            {
                // A failure to build the credential is swallowed and yields null, the same outcome
                // as a null key.
                return null;
            }
        }

        /// <summary>
        /// Read token claims and optionally perform validation of the token.
        /// </summary>
        /// <param name="cwsToken">The token to read.</param>
        /// <param name="validate">Whether or not to do signature verification of the token.</param>
        /// <returns>The claims from the token, where arrays are aggregated into a comma-separated string, or null if token validation failed.</returns>
        private IDictionary<string, string> ReadToken(string cwsToken, bool validate)
        {
            FmaTokenValidationResult validationResult;
            return ReadToken(cwsToken, validate, out validationResult);
        }

        /// <summary>
        /// Read token claims and optionally perform validation of the token.
        /// </summary>
        /// <param name="cwsToken">The token to read.</param>
        /// <param name="validate">Whether or not to do signature verification of the token.</param>
        /// <param name="result">Validation result code.</param>
        /// <returns>The claims from the token, where arrays are aggregated into a comma-separated string, or null if token validation failed.</returns>
        private IDictionary<string, string> ReadToken(string cwsToken, bool validate, out FmaTokenValidationResult result)
        {
            var claims = ReadClaims(cwsToken, validate, out result);
            if (claims == null)
                return null;
            // Each Claim is reduced to its string Value, so value types and other claim metadata
            // are lost.
            return claims.ToDictionary(c => c.Key, c => c.Value.Value);
        }

        /// <summary>
        /// Read token claims and optionally perform validation of the token.
        /// </summary>
        /// <param name="cwsToken">The token to read.</param>
        /// <param name="validate">Whether or not to do signature verification of the token.</param>
        /// <param name="result">A enum indicating the result of token validation that is returned.</param>
        /// <returns>The security claims from the token.</returns>
        private IDictionary<string, System.Security.Claims.Claim> ReadClaims(string cwsToken, bool validate, out FmaTokenValidationResult result)
        {
            var token = ReadSecurityToken(cwsToken, validate, out result);
            // A non-Ok result short-circuits the remaining steps and yields null.
            if (result != FmaTokenValidationResult.Ok)
            {
                return null;
            }
            if (token == null)
                 return null;
            // These are the payload claims of the parsed JWT.
            var claims = token.Claims;
            if (claims == null)
                return null;
            // Repeated claim types are merged into one comma-joined claim, while single claims are
            // kept unchanged. For example, two "role" claims with values "a" and "b" become one
            // "role" claim whose value is "a,b".
            return claims.GroupBy(c => c.Type).ToDictionary(g => g.Key, g => g.Count() == 1 ? g.First() : new System.Security.Claims.Claim(g.Key, string.Join(",", g.Select(c => c.Value))));
        }

        /// <summary>
        /// Read a token and return it as a JWT token instance.  Optionally it will perform validation of the token.
        /// </summary>
        /// <param name="bearerToken">The token to read.</param>
        /// <param name="validate">Whether or not to do signature verification of the token.</param>
        /// <param name="result">A enum indicating the result of token validation that is returned.</param>
        /// <returns>An instance of JwtSecurityToken.</returns>
        public JwtSecurityToken ReadSecurityToken(string bearerToken, bool validate, out FmaTokenValidationResult result)
        {
            // Preset so that every early exit or thrown exception leaves InvalidFormat; Ok is only
            // set once a JwtSecurityToken is in hand.
            result = FmaTokenValidationResult.InvalidFormat;
            try
            {
                SecurityToken token = null;
                if (!validate)
                {
                    // A null return from the parse is logged and reported as InvalidFormat.
                    token = _tokenHandler.ReadToken(bearerToken);  // ReadToken does only what is required to parse the input string into a SecurityToken.
                    if (token == null)
                    {
                        _log.Write("Error reading token.");
                        result = FmaTokenValidationResult.InvalidFormat;
                        return null;
                    }
                }
                else
                {
                    _log.Write("Validating token.");
                    // Throws instead of returning a result code when the handler cannot validate
                    // tokens; the catch block below logs it and rethrows it.
                    if (!_tokenHandler.CanValidateToken)
                    {
                        _log.Write("Instance cannot validate tokens.");
                        throw new InvalidOperationException();
                    }
                    // The parameters are rebuilt on every call from the current requirement and
                    // credentials.
                    var parameters = GetValidationParameters(TokenRequirement, _signingCredentials);
                    // On success the validated token comes back through the out parameter; on
                    // failure the handler throws, and the exception reaches the catch block below
                    // with the result still InvalidFormat.
                    _tokenHandler.ValidateToken(bearerToken, parameters, out token);
                }

                // Only a JwtSecurityToken counts as success, because the callers read JWT payload
                // claims; a token of any other type is reported as InvalidFormat with a null
                // return.
                if (token is JwtSecurityToken jwtToken)
                {
                    result = FmaTokenValidationResult.Ok;
                    _log.Write("Result = OK");
                    return jwtToken;
                }
                result = FmaTokenValidationResult.InvalidFormat;
                _log.Write("Result = InvalidFormat, SecurityToken was not a JwtSecurityToken");
                return null;
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown with throw; so its stack trace is
                // kept, and handling it is left to callers such as TryValidateToken.
                _log.Write($"Exception: {ex.Message}", LoggingLevel.Error);
                throw;
            }
        }

        /// <summary>
        /// Rebuild the TokenValidationParameters structure used with the handler to validate and read tokens.
        /// </summary>
        /// <param name="requirement">Settings that control the way the handler operates over tokens.</param>
        /// <param name="credentials">Credentials that determine signing behavior and signature validation.</param>
        /// <returns>An instance of TokenValidationParameters.</returns>
        private static TokenValidationParameters GetValidationParameters(FmaTokenRequirement requirement, SigningCredentials credentials = null)
        {
            // Should signature be validated?  Yes, unless the requirement explicitly turns it off.
            bool validate = requirement.RequireSignature ?? true;
            
            // With every requirement option null, this gives a required and validated signature, a
            // checked issuer, an unchecked audience, no expiry requirement or lifetime check, and
            // the library's default clock skew of five minutes. The issuer must be one of
            // ValidTokenIssuers, which includes IssuerName, so tokens made by CreateToken pass
            // this check.
            var parameters = new TokenValidationParameters
            {
                ValidIssuers = ValidTokenIssuers,  // Valid issuers are hardcoded here.
                ValidateIssuer = true,
                ValidateAudience = false,
                RequireExpirationTime = requirement.RequireExpiration ?? false,
                ValidateLifetime = requirement.RequireExpiration ?? false,
                ClockSkew = requirement.MaxClockSkew ?? TokenValidationParameters.DefaultClockSkew,
                RequireSignedTokens = validate,
                IssuerSigningKey = credentials?.Key,  // External input.  
                ValidateIssuerSigningKey = validate
            };
            string algorithmSetting = requirement.SigningAlgorithm;
            // A null or empty setting leaves ValidAlgorithms unset, and the library's normal
            // algorithm handling applies. A non-empty setting allows exactly that one algorithm.
            if (!String.IsNullOrEmpty(algorithmSetting))
                parameters.ValidAlgorithms = new[] { algorithmSetting };

            return parameters;
        }

        /// <summary>
        /// Whitelist of allowed token issuers.
        /// </summary>
        private static readonly string[] ValidTokenIssuers = new[] { "cws", "cwc", FmaTokenHandler.IssuerName };

        /// <summary>
        /// Claims that the filter excludes from the token's claims when recording the token.
        /// </summary>
        private static readonly string[] FilteredClaimTypes = new[] { "discovery" };
    } //public sealed class FmaTokenHandler 
}
