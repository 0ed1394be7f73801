namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API CheckUser Response.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum CheckUserResponse
    {
        /// <summary>
        /// Returned if the user does not exist in the Directory service.
        /// </summary>
        DoesNotExist,
        
        /// <summary>
        /// Returned if the user exists in the directory service.
        /// </summary>
        Ok
    }
}
