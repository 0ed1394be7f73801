namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// For use with logoning.  This represents the reason for failure when we try to log on an account.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum LogonUserErrorReason
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success,
        
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Username doesn't exist.
        /// </summary>
        InvalidUsername,

        /// <summary>
        /// A general logon failure happened.  Typically this is the case for any error that doesn't fall into the below.
        /// </summary>
        LogonFailure,

        /// <summary>
        /// Account is locked out.
        /// </summary>
        AccountLocked,

        /// <summary>
        /// Account is disabled.
        /// </summary>
        AccountDisabled,

        /// <summary>
        /// Account is restricted.
        /// </summary>
        AccountRestricted,

        /// <summary>
        /// Account is expired.
        /// </summary>
        AccountExpired,

        /// <summary>
        /// Password is expired.
        /// </summary>
        PasswordExpired,

        /// <summary>
        /// Password change is required.
        /// </summary>
        PasswordChangeRequired
    }
}
