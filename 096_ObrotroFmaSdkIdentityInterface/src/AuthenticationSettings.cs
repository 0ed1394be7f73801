/*
 * Holds authentication options as public fields and renders all of them as one line of text
 * through ToString.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Serializable]
    public class AuthenticationSettings
    {
        public AuthenticationType AuthenticationType;
        public bool RootCustomerOnly;
        public bool MultiTenantServiceKeyOnly;
        public bool AllowCustomAdmin;
        public string[] Permissions;
        public string[] Scopes;
        /// <summary>
        /// TimeoutInMs starts null and EnableUserAccessCheck starts true. Every other bool starts
        /// false, and every other string or array field starts null.
        /// </summary>
        public int? TimeoutInMs = null;
        public bool EnableCCAuthCircuitBreaker = false;
        public string CustomerId;
        public bool UseFmaRouteTemplate;
        public bool EnableUserAccessCheck = true;
        public bool CCAuthErrorsAsWarning = false;

        /// <summary>
        /// Each field is written as Name=value in declaration order, so a null string or an unset
        /// TimeoutInMs shows as nothing after the equals sign.
        /// </summary>
        public override string ToString() =>
            $"(AuthenticationType={AuthenticationType}, " +
            $"RootCustomerOnly={RootCustomerOnly}, " +
            $"MultiTenantServiceKeyOnly={MultiTenantServiceKeyOnly}, " +
            $"AllowCustomAdmin={AllowCustomAdmin}, " +
            $"Permissions={Permissions}, " +
            $"Scopes={Scopes}, " +
            $"TimeoutInMs = {TimeoutInMs}, " +
            $"EnableCCAuthCircuitBreaker = {EnableCCAuthCircuitBreaker}, " +
            $"CustomerId = {CustomerId}, " +
            $"UseFmaRouteTemplate = {UseFmaRouteTemplate}, " +
            $"EnableUserAccessCheck = {EnableUserAccessCheck}, " +
            $"CCAuthErrorsAsWarning = {CCAuthErrorsAsWarning})";
    }
}
