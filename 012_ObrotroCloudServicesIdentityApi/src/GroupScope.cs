namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API GroupScope the must be supported by the identity provider.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum GroupScope
    {
        /// <summary>
        /// All group GroupScope(s)
        /// </summary>
        All,

        /// <summary>
        /// Global Scope.
        /// e.g. In the case of Active Directory this group can provide access to any domain resource.
        /// Users in this group can log on to any computer in the domain.
        /// </summary>
        Global,

        /// <summary>
        /// Domain Local Scope.
        /// e.g. In the case of Active Directory use this group to manage access to domain resources
        /// for users across domains in the same forest.
        /// </summary>
        DomainLocal,

        /// <summary>
        /// Universal Scope.
        /// In the case of Active Directory use this group to manage access to domain resources
        /// for users across multiple domains.
        /// </summary>
        Universal
    }
}
