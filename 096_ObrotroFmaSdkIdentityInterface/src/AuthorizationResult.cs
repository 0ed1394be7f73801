/*
 * Maps an identity-validation result from the CCAuth library into this SDK's own authorization
 * result. It translates the library's code enum and decides whether the caller is the current
 * service itself. FromCode builds a result that carries only a code. FromCCAuthResult copies the
 * identity fields and computes isSelf. Setters are protected internal, so code outside this
 * assembly and its derived types can only read the values, while JsonProperty lets Json.NET still
 * set them when deserializing.
 */
using Obrotro.CloudServices.Security.CCAuth;
using Security = Obrotro.CloudServices.Security.CCAuth;
using System;

using Newtonsoft.Json;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class AuthorizationResult
    {
        [JsonProperty]
        public AuthorizationCode AuthorizationCode { get; protected internal set; }
        [JsonProperty]
        public string CustomerId { get; protected internal set; }
        [JsonProperty]
        public string UserId { get; protected internal set; }
        [JsonProperty]
        public string UserPrincipal { get; protected internal set; }

        /// <summary>
        /// Derived from the code rather than stored, so only AuthorizationCode.Ok counts as
        /// authorized.
        /// </summary>
        public bool IsAuthorized => AuthorizationCode == AuthorizationCode.Ok;

        [JsonProperty]
        public string ServiceName { get; protected internal set; }
        [JsonProperty]
        public string InstanceId { get; protected internal set; }
        [JsonProperty]
        public bool IsPrimaryServiceKey { get; protected internal set; }
        [JsonProperty]
        public bool IsMultitenantServiceKey { get; protected internal set; }
        [JsonProperty]
        public bool SignatureVerificationFailed { get; protected internal set; }
        [JsonProperty]
        public string ServiceProfile { get; protected internal set; }

        [JsonProperty]
        public bool isSelf { get; protected internal set; }


        /// <summary>
        /// Only the code is set here; identity fields stay null and the flags false. For example,
        /// FromCode(ServiceUnavailable).IsAuthorized is false.
        /// </summary>
        public static AuthorizationResult FromCode(AuthorizationCode code)
        {
            return new AuthorizationResult
            {
                AuthorizationCode = code
            };
        }

        public static AuthorizationResult FromCCAuthResult(IIdentityValidationResult ccAuthResult, string serviceName, string instanceId)
        {
            // isSelf stays false unless one of the branches below finds a match.
            var self = false;

            // A multitenant service key is matched on service name alone, ignoring case. For
            // example, "Orders" against "orders" gives true whatever the instance ids are.
            if (ccAuthResult.IsMultiTenantService)
            {
                self = ccAuthResult.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase);
            }
            else if(!string.IsNullOrEmpty(ccAuthResult.ServiceName))
            {
                self = ccAuthResult.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase)
                    && ccAuthResult.ServiceInstanceId.Equals(instanceId, StringComparison.OrdinalIgnoreCase);
            }

            // IsPrimaryServiceKey and SignatureVerificationFailed are not set here and stay false.
            return new AuthorizationResult
            {
                AuthorizationCode = ConvertMode(ccAuthResult.AuthorizationCode),
                CustomerId = ccAuthResult.CustomerId,
                UserId = ccAuthResult.UserId,
                UserPrincipal = ccAuthResult.UserPrincipal,
                ServiceName = ccAuthResult.ServiceName,
                InstanceId = ccAuthResult.ServiceInstanceId,
                IsMultitenantServiceKey = ccAuthResult.IsMultiTenantService,
                ServiceProfile = ccAuthResult.ServiceProfile,
                isSelf = self
            };
        }

        /// <summary>
        /// Translates the library's code to this namespace's enum one for one. Any code outside the
        /// six listed cases throws ArgumentOutOfRangeException, so a new library code fails here
        /// until a case is added for it.
        /// </summary>
        private static AuthorizationCode ConvertMode(Security.AuthorizationCode code)
        {
            switch (code)
            {
                case Security.AuthorizationCode.Ok:
                    return AuthorizationCode.Ok;
                case Security.AuthorizationCode.InvalidBearerToken:
                    return AuthorizationCode.InvalidBearerToken;
                case Security.AuthorizationCode.InvalidCustomer:
                    return AuthorizationCode.InvalidCustomer;
                case Security.AuthorizationCode.InvalidServiceKey:
                    return AuthorizationCode.InvalidServiceKey;
                case Security.AuthorizationCode.InvalidUser:
                    return AuthorizationCode.InvalidUser;
                case Security.AuthorizationCode.ServiceUnavailable:
                    return AuthorizationCode.ServiceUnavailable;
                default:
                    throw new ArgumentOutOfRangeException(nameof(code), code, null);
            }
        }

    }
}
