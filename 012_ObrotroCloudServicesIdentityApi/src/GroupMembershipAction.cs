namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API GroupMembershipAction object.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum GroupMembershipAction
    {
        /// <summary>
        /// Performs an action to join a group.
        /// </summary>
        JoinGroup,

        /// <summary>
        /// Performs an action to leave a group.
        /// </summary>
        LeaveGroup
    }
}
