// Stand-in for the cloud sign-in client's identity validation types, written from their callers
// (096 AuthorizationResult.FromCCAuthResult, 095 CwsAuthentication, 041 ObviNexAuthenticationHandler,
// 042 ExtensionMethods). Only the members callers read or set.
using System.Collections.Generic;
using Obrotro.CloudServices.Security.CCAuth.Security;

namespace Obrotro.CloudServices.Security.CCAuth
{
    /// <summary>Outcome of validating a request's authorization header.</summary>
    public enum AuthorizationCode
    {
        Ok,
        InvalidBearerToken,
        InvalidCustomer,
        InvalidServiceKey,
        InvalidUser,
        ServiceUnavailable
    }

    /// <summary>How much of the user's identity validation resolves (callers ask for the full user).</summary>
    public enum UserMode
    {
        FullUserMode
    }

    /// <summary>What the caller expects of the header being validated.</summary>
    public class IdentityValidationContext
    {
        /// <summary>The customer the request is for; a bearer token must have been issued for it.</summary>
        public string CustomerId { get; set; }
        public bool SkipServiceProfileValidation { get; set; }
        public UserMode UserMode { get; set; }
        public bool FetchUserClaims { get; set; }
        public bool FetchUserGroups { get; set; }
        public bool FetchDirectoryClaims { get; set; }
        public bool AllowCustomAdministrators { get; set; }
        /// <summary>When set, a user's policies are read from the policy-sets service into AdminClaims.</summary>
        public bool FetchAdminClaims { get; set; }
    }

    public interface IUserClaims
    {
        string Oid { get; }
        string Sid { get; }
        string Upn { get; }
        string Email { get; }
    }

    public interface IDirectoryClaims
    {
        string Forest { get; }
        string Domain { get; }
        string Tenant { get; }
        string IdentityProvider { get; }
    }

    /// <summary>Who a validated header names and whether it was accepted.</summary>
    public interface IIdentityValidationResult
    {
        AuthorizationCode AuthorizationCode { get; }
        bool IsSuccessAuthorizationCode { get; }
        string CustomerId { get; }
        string UserId { get; }
        string UserPrincipal { get; }
        string BearerToken { get; }
        /// <summary>The service-key credential of the header, when a service signed the request.</summary>
        string ServiceKey { get; }
        string ServiceName { get; }
        string ServiceInstanceId { get; }
        bool IsMultiTenantService { get; }
        string ServiceProfile { get; }
        AdministratorType AdministratorType { get; }
        IAdminClaims AdminClaims { get; }
        IUserClaims UserClaims { get; }
        IList<string> UserGroups { get; }
        IDirectoryClaims DirectoryClaims { get; }
    }

    internal sealed class IdentityValidationResult : IIdentityValidationResult
    {
        public AuthorizationCode AuthorizationCode { get; set; }
        public bool IsSuccessAuthorizationCode => AuthorizationCode == AuthorizationCode.Ok;
        public string CustomerId { get; set; }
        public string UserId { get; set; }
        public string UserPrincipal { get; set; }
        public string BearerToken { get; set; }
        public string ServiceKey { get; set; }
        public string ServiceName { get; set; }
        public string ServiceInstanceId { get; set; }
        public bool IsMultiTenantService { get; set; }
        public string ServiceProfile { get; set; }
        public AdministratorType AdministratorType { get; set; }
        public IAdminClaims AdminClaims { get; set; }
        public IUserClaims UserClaims { get; set; }
        public IList<string> UserGroups { get; set; }
        public IDirectoryClaims DirectoryClaims { get; set; }
    }

    /// <summary>The caller a service key names (from <see cref="CCAuthHandle.DecodeServiceKey"/>).</summary>
    public class ServiceKey
    {
        public string ServiceName { get; set; }
        public string InstanceId { get; set; }
    }

    /// <summary>Permissions and the scopes they apply to, e.g. "CC:Admin:RalveVan:ANY" on "CC:c_cust:RalveVan:ANY:ANY".</summary>
    public class AccessPolicy
    {
        public string[] Permissions { get; set; }
        public string[] Scopes { get; set; }
    }

    /// <summary>Whose access is checked: the customer, the user and the user's administrator claims.</summary>
    public class AccessQueryContext
    {
        public string CustomerId { get; set; }
        public string UserId { get; set; }
        public IAdminClaims AdminClaims { get; set; }
    }
}

namespace Obrotro.CloudServices.Security.CCAuth.Security
{
    public enum AdministratorType
    {
        None,
        Customer
    }

    /// <summary>An administrator's groups and the policies granted to them.</summary>
    public interface IAdminClaims
    {
        IList<string> Groups { get; }
        IList<AccessPolicy> Policies { get; }
    }

    internal sealed class AdminClaims : IAdminClaims
    {
        public IList<string> Groups { get; set; } = new List<string>();
        public IList<AccessPolicy> Policies { get; set; } = new List<AccessPolicy>();
    }
}
