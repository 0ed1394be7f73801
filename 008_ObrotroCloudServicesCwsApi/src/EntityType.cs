namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The list of various entity types.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// Subscription entity.
        /// </summary>
        Subscription = 0,

        /// <summary>
        /// Workspace entity.
        /// </summary>
        Workspace = 1,

        /// <summary>
        /// Unknown entity type.
        /// </summary>
        Unknown = 2
    }
}
