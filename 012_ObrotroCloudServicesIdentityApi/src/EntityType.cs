namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API enumeration object for entity type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum EntityType
    {
        /// <summary>
        /// Represents a user object.
        /// </summary>
        User,

        /// <summary>
        /// Represents a group object.
        /// </summary>
        Group,

        /// <summary>
        /// Represents a container object.
        /// </summary>
        Container,

        /// <summary>
        /// Represents a directory database object.
        /// </summary>
        Domain,

        /// <summary>
        /// Represents a directory controller object.
        /// </summary>
        Server,

        /// <summary>
        /// Represents a computer object.
        /// </summary>
        Computer
    }
}
