using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines object for single flash URL redirection rule
    /// </summary>
    [DataContract]
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class FlashUrlRule
    {
        /// <summary>
        /// Defines rendering method for flash url redirection rule
        /// </summary>
        [DataMember]
        public FlashUrlRenderAction RenderAction { get; set; }

        /// <summary>
        /// Gets or sets URL pattern for redirection rule
        /// </summary>
        [DataMember]
        public string UrlPattern { get; set; }

        /// <summary>
        /// Defines flash installation that would execute rule instructions.
        /// </summary>
        [DataMember]
        public string FlashInstance { get; set; }
    }
}
