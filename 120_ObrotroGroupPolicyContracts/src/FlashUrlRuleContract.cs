/*
 * Pairs a URL pattern and a Flash instance string with the FlashUrlRenderAction chosen for them:
 * Client, Server or Block.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class FlashUrlRuleContract
    {
        [DataMember]
        public FlashUrlRenderAction RenderAction { get; set; }
        [DataMember]
        public string UrlPattern { get; set; }
        [DataMember]
        public string FlashInstance { get; set; }
    }
}
