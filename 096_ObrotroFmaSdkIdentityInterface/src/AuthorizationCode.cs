/*
 * Result codes for authorization checks; Unknown comes first, so an unset value reads as Unknown
 * rather than Ok.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum AuthorizationCode
    {
        Unknown,
        Ok,
        ServiceUnavailable,
        InvalidServiceKey,
        InvalidCustomer,
        InvalidBearerToken,
        InvalidUser,
        Forbidden,
        InternalError,
        AclAccessFailed
    }
}
