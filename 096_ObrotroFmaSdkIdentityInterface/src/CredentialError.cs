/*
 * Reasons a credential operation can fail; values are implicit from 0, so InvalidCredentials is
 * the default and inserting a member renumbers every member after it.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum CredentialError
    {
        InvalidCredentials,
        ExpiredCredentials,
        ExpiredPassword,
        DisabledCredentials,
        LockedCredentials,
        AccessDenied,
        AccountRestricted,
        InternalError,
        SidEnumerationFailed,
        OldPasswordInvalid,
        NewPasswordInvalid,
        PasswordChangeRequired,
        Unknown
    };
}
