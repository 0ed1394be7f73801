namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the Identity Identifier Types supported by the model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum IdentifierType
    {
        /// <summary>
        /// Represents the Name of the object as returned by the Identity Provider.
        /// </summary>
        Name,

        /// <summary>
        /// Represents the Guid of the object as returned by the Identity Provider.
        /// </summary>
        Guid,

        /// <summary>
        /// Represents the Sid of the object as returned by the Identity Provider.
        /// </summary>
        Sid
    }
}
