namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API GroupCategory the must be supported by the identity provider.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum GroupCategory
    {
        /// <summary>
        /// All group Categories.
        /// </summary>
        All,

        /// <summary>
        /// Distribution group Category.
        /// e.g. In the case of Active Directory this group is for use only with
        /// email programs and is not security-enabled.
        /// </summary>
        Distribution,

        /// <summary>
        /// Security group.
        /// e.g. In the case of  Active Directory this group is security-enabled.
        /// It can be used to assign permissions to domain resources and can also
        /// be used with email programs.
        /// </summary>
        Security
    }
}
