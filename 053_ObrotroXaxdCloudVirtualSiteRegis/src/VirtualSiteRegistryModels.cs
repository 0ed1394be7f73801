/*
 * JSON contracts for the registry's request and reply bodies, written and read with
 * Newtonsoft.Json. Properties marked NullValueHandling.Ignore are left out of the JSON when null,
 * so an unset field is absent rather than sent as null. Each class has a JsonExtensionData
 * dictionary that receives any JSON members without a matching property when read, and writes them
 * back out when serialized, so unknown fields survive a round trip. Several classes declare
 * nothing else, so all of their content lives in that dictionary.
 */
namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    /// <summary>
    /// Body for CreateVirtualSiteAsync, which also puts a site id in the URL; this model's
    /// VirtualSiteId is sent independently of that path value.
    /// </summary>
    public class CreateVirtualSiteRequestV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        /// <summary>
        /// Nullable so that an unset status is omitted; when set, StringEnumConverter writes the
        /// enum member's name instead of its number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VirtualSiteStatus? Status { get; set; }

        [Newtonsoft.Json.JsonProperty("services", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServiceInfoV1> Services { get; set; }

        /// <summary>
        /// Holds any JSON members that no property maps; left null, it contributes nothing when
        /// written.
        /// </summary>
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    /// <summary>
    /// CreateVirtualSiteReplyV1, GetVirtualSiteReplyV1 and DeleteVirtualSiteReplyV1 share one
    /// shape: a single virtualSite member.
    /// </summary>
    public class CreateVirtualSiteReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class GetVirtualSiteReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class DeleteVirtualSiteReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class GetVirtualSitesRequestV1
    {
        /// <summary>
        /// Ids sent in the body of the POST read. A null collection is omitted, so with
        /// AdditionalProperties also null the body is {}.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("virtualSiteIds", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> VirtualSiteIds { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class GetVirtualSitesReplyV1
    {
        /// <summary>
        /// Unlike the list replies, this one is a string-keyed dictionary of
        /// VirtualSiteWithStatusV1 values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("virtualSites", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, VirtualSiteWithStatusV1> VirtualSites { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class GetVirtualSiteServiceStatusByServicePoolReplyV1
    {
        /// <summary>
        /// A list of VirtualSiteServiceStatusV1 entries for the one pool id and service name given
        /// in the path.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("virtualSites", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<VirtualSiteServiceStatusV1> VirtualSites { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class EnumerateVirtualSitesReplyV1
    {
        /// <summary>
        /// The enumerate, by-tag and tag-search replies all use this shape: a collection of
        /// VirtualSiteV1 under virtualSites.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("virtualSites", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<VirtualSiteV1> VirtualSites { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class EnumerateVirtualSitesByTagReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSites", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<VirtualSiteV1> VirtualSites { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class QueryVirtualSitesByTagsRequestV1
    {
        /// <summary>
        /// The tags to match go in the POST body of the tag search, unlike the by-tag listing,
        /// which takes one key and value as query parameters.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tags", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TagV1> Tags { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class QueryVirtualSitesByTagsReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSites", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<VirtualSiteV1> VirtualSites { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    /// <summary>
    /// Pairs a guid string with a key string, each omitted from the JSON when null.
    /// </summary>
    public class PeerKeyV1
    {
        [Newtonsoft.Json.JsonProperty("guid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("key", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Key { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class HealthCheckResponse
    {
        /// <summary>
        /// The serving status is read from its name through StringEnumConverter; a missing status
        /// leaves the property null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HealthCheckResponseServingStatus? Status { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    /// <summary>
    /// Has no declared members, so everything read goes into AdditionalProperties as raw values.
    /// </summary>
    public class ObjectMetadataV1
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class ServiceInfoStatusWithOperationV1
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    /// <summary>
    /// With no declared members, callers fill AdditionalProperties to shape the audit query; left
    /// null, the body is an empty JSON object.
    /// </summary>
    public class GetAuditEntriesRequestV1
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class GetAuditEntriesReplyV1
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    /// <summary>
    /// Service info and ping replies likewise expose their content only through
    /// AdditionalProperties.
    /// </summary>
    public class GetServiceInfoReplyV1
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

    public class PingReply
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }

}
