namespace Obrotro.CloudServices.Cws.Api.AdRadiusModels
{
    /// <summary>
    /// The const class for this namespace.
    /// </summary>
    public static class AdRadiusConstants
    {
        /// <summary>
        ///     Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        ///     ResourceLocation
        /// </summary>
        public const string ResourceLocation = "ResourceLocation";

        /// <summary>
        ///     ResourceLocationName
        /// </summary>
        public const string ResourceLocationName = "ResourceLocationName";

        /// <summary>
        ///     UnifiedConnectorId
        /// </summary>
        public const string UnifiedConnectorId = "UnifiedConnectorId";

        /// <summary>
        ///     ServerName
        /// </summary>
        public const string ServerName = "ServerName";

        /// <summary>
        ///     ServerAddress
        /// </summary>
        public const string ServerAddress = "ServerAddress";

        /// <summary>
        ///     ServerPort
        /// </summary>
        public const string ServerPort = "ServerPort";

        /// <summary>
        ///     NasId
        /// </summary>
        public const string NasId = "NasId";

        /// <summary>
        ///     NasIpAddress
        /// </summary>
        public const string NasIpAddress = "NasIpAddress";

        /// <summary>
        ///     Secret
        /// </summary>
        public const string Secret = "Secret";

        /// <summary>
        ///     Description
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        ///     IsPrimaryServer
        /// </summary>
        public const string IsPrimaryServer = "IsPrimaryServer";
    }
}
