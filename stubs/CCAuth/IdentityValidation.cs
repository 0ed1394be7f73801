// Stand-in for the cloud sign-in client's identity validation result, written from its callers
// (096 AuthorizationResult.FromCCAuthResult). Only the members callers read.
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

    /// <summary>Who a validated header names and whether it was accepted.</summary>
    public interface IIdentityValidationResult
    {
        AuthorizationCode AuthorizationCode { get; }
        string CustomerId { get; }
        string UserId { get; }
        string UserPrincipal { get; }
        string ServiceName { get; }
        string ServiceInstanceId { get; }
        bool IsMultiTenantService { get; }
        string ServiceProfile { get; }
    }
}
