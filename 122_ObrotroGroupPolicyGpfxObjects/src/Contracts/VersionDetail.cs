namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines release information related to a setting.
    /// </summary>
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class VersionDetail
    {
        /// <summary>
        /// DisplayName is worked out once here, so later changes to the VdaVersion are not seen.
        /// </summary>
        internal VersionDetail(VdaVersion info)
        {
            Product = info.Product;
            Version = info.Version;
            Edition = info.Edition;
            DisplayName = info.DisplayName;
        }

        /// <summary>
        /// Gets or sets the name of the product e.g. Obrotro Virtual Desktops® or XenApp®.
        /// </summary>
        /// <value>The name of the product.</value>
        public string Product { get; set; }
    
        /// <summary>
        /// Gets or sets the version of the product e.g. 1808.
        /// </summary>
        /// <value>The product version.</value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the edition of the product e.g. VDA, Desktop OS.
        /// </summary>
        /// <value>The product edition.</value>
        public string Edition { get; set; }

        /// <summary>
        /// The name from VdaVersion.DisplayName at the time this detail was made.
        /// </summary>
        public string DisplayName { get; set; }

        public override string ToString()
        {
            // Joins the parts with no separator, so different splits of the same text give the
            // same result.
            return Product + Version + Edition;
        }
    }
}
