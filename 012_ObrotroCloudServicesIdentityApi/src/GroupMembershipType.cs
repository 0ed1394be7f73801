namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API GroupMembershipType object.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum GroupMembershipType
    {
        /// <summary>
        /// Enumerates the members of the group.
        /// </summary>
        Members,

        /// <summary>
        /// Enumerates the members of the groups who have this group as their primary group.
        /// </summary>
        PrimaryGroupMembers
    }
}
