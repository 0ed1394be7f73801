namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Defines the API IdentityHintModel object.
    /// </summary>
    public sealed class IdentityHintModel
    {
        /// <summary>
        /// Gets or sets the name of the domain controller.
        /// </summary>
        public string DomainControllerName { get; set; }

        /// <summary>
        /// Gets or sets the resource location id.
        /// </summary>
        public string ResourceLocationId { get; set; }
    }
}
