namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API enumeration object for search type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum SearchType
    {
        /// <summary>
        /// User Search Type
        /// </summary>
        UserSearch,

        /// <summary>
        /// Group Search Type
        /// </summary>
        GroupSearch,

        /// <summary>
        /// Both User and Group objects - Search Type
        /// </summary>
        UserOrGroupSearch
    }
}
