namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    /// Limits of the metadata that the Config cmdlets store on sites, zones, service groups and
    /// service instances.
    /// </summary>
    public static class ConfigConstants
    {
        /// <summary>Longest metadata property name.</summary>
        public const int MetadataKeyMaxLength = 64;

        /// <summary>Longest metadata property value.</summary>
        public const int MetadataValueMaxLength = 1000;
    }
}
