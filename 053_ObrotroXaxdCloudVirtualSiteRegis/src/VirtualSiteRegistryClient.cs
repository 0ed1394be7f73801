#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when a dto is inherited from another
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword." when an object property is inherited from another
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'

namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ServiceInfoV1
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("databaseIdentifier", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> DatabaseIdentifier { get; set; }

        [Newtonsoft.Json.JsonProperty("servicePools", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServicePoolWithDesiredStateV1> ServicePools { get; set; }

        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ServiceStatus? Status { get; set; }

        [Newtonsoft.Json.JsonProperty("tags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TagV1> Tags { get; set; }

        [Newtonsoft.Json.JsonProperty("serviceKeyParams", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServiceKeyParametersV1 ServiceKeyParams { get; set; }

        [Newtonsoft.Json.JsonProperty("peerKeys", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PeerKeyV1> PeerKeys { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ServiceInfoV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceInfoV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ServiceInfoWithOperationV1
    {
        [Newtonsoft.Json.JsonProperty("serviceInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ServiceInfoV1 ServiceInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ServiceInfoOperation? Operation { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ServiceInfoWithOperationV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceInfoWithOperationV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ServiceKeyParametersV1
    {
        [Newtonsoft.Json.JsonProperty("serviceName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceName { get; set; }

        [Newtonsoft.Json.JsonProperty("serviceKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceKey { get; set; }

        [Newtonsoft.Json.JsonProperty("instanceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstanceId { get; set; }

        [Newtonsoft.Json.JsonProperty("customerId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerId { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ServiceKeyParametersV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceKeyParametersV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ServicePoolWithDesiredStateV1
    {
        [Newtonsoft.Json.JsonProperty("servicePoolId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServicePoolId { get; set; }

        [Newtonsoft.Json.JsonProperty("desiredState", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ServiceStatus? DesiredState { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ServicePoolWithDesiredStateV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ServicePoolWithDesiredStateV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class TagV1
    {
        [Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Key { get; set; }

        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TagV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TagV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class TagWithOperationV1
    {
        [Newtonsoft.Json.JsonProperty("tag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TagV1 Tag { get; set; }

        [Newtonsoft.Json.JsonProperty("operation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TagOperation? Operation { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TagWithOperationV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TagWithOperationV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteReplyV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteReplyV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteRequestV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VirtualSiteStatus? Status { get; set; }

        [Newtonsoft.Json.JsonProperty("services", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServiceInfoV1> Services { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteRequestV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteRequestV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteServiceStatusReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteServiceStatusReplyV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteServiceStatusReplyV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteServiceStatusRequestV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("services", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServiceInfoStatusWithOperationV1> Services { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteServiceStatusRequestV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteServiceStatusRequestV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteServicesReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteServicesReplyV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteServicesReplyV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteServicesRequestV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("services", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServiceInfoWithOperationV1> Services { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteServicesRequestV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteServicesRequestV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteTagsReplyV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteTagsReplyV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteTagsReplyV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class UpdateVirtualSiteTagsRequestV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("tags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TagWithOperationV1> Tags { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateVirtualSiteTagsRequestV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVirtualSiteTagsRequestV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class VirtualSiteServiceStatusV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("desiredState", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ServiceStatus? DesiredState { get; set; }

        [Newtonsoft.Json.JsonProperty("etag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Etag { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static VirtualSiteServiceStatusV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VirtualSiteServiceStatusV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class VirtualSiteV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSiteId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualSiteId { get; set; }

        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VirtualSiteStatus? Status { get; set; }

        [Newtonsoft.Json.JsonProperty("services", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ServiceInfoV1> Services { get; set; }

        [Newtonsoft.Json.JsonProperty("metaData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObjectMetadataV1 MetaData { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static VirtualSiteV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VirtualSiteV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class VirtualSiteWithStatusV1
    {
        [Newtonsoft.Json.JsonProperty("virtualSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VirtualSiteV1 VirtualSite { get; set; }

        [Newtonsoft.Json.JsonProperty("statusCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public StatusCode? StatusCode { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static VirtualSiteWithStatusV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VirtualSiteWithStatusV1>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public class VirtualSiteRegistryClientException : System.Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        public VirtualSiteRegistryClientException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public class VirtualSiteRegistryClientException<TResult> : VirtualSiteRegistryClientException
    {
        public TResult Result { get; private set; }

        public VirtualSiteRegistryClientException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum HealthCheckResponseServingStatus
    {

        [System.Runtime.Serialization.EnumMember(Value = @"UNKNOWN")]
        UNKNOWN = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVING")]
        SERVING = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"NOT_SERVING")]
        NOT_SERVING = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IClient
    {
        GetVirtualSitesReplyV1 GetVirtualSites(GetVirtualSitesRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<GetVirtualSitesReplyV1> GetVirtualSitesAsync(GetVirtualSitesRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        HealthCheckResponse Check(string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<HealthCheckResponse> CheckAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        GetServiceInfoReplyV1 GetServiceInfo(string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<GetServiceInfoReplyV1> GetServiceInfoAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        PingReply Ping(string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<PingReply> PingAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        GetVirtualSiteServiceStatusByServicePoolReplyV1 GetVirtualSiteServiceDesiredStatesByServicePool(string service_pool_id, string service_name, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<GetVirtualSiteServiceStatusByServicePoolReplyV1> GetVirtualSiteServiceDesiredStatesByServicePoolAsync(string service_pool_id, string service_name, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        EnumerateVirtualSitesByTagReplyV1 EnumerateVirtualSitesByTag(string tag_key = null, string tag_value = null, string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<EnumerateVirtualSitesByTagReplyV1> EnumerateVirtualSitesByTagAsync(string tag_key = null, string tag_value = null, string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        QueryVirtualSitesByTagsReplyV1 QueryVirtualSitesByTags(QueryVirtualSitesByTagsRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<QueryVirtualSitesByTagsReplyV1> QueryVirtualSitesByTagsAsync(QueryVirtualSitesByTagsRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        EnumerateVirtualSitesReplyV1 EnumerateVirtualSites(string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<EnumerateVirtualSitesReplyV1> EnumerateVirtualSitesAsync(string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        GetVirtualSiteReplyV1 GetVirtualSite(string virtual_site_id, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<GetVirtualSiteReplyV1> GetVirtualSiteAsync(string virtual_site_id, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        DeleteVirtualSiteReplyV1 DeleteVirtualSite(string virtual_site_id, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<DeleteVirtualSiteReplyV1> DeleteVirtualSiteAsync(string virtual_site_id, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        CreateVirtualSiteReplyV1 CreateVirtualSite(string virtual_site_id, CreateVirtualSiteRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<CreateVirtualSiteReplyV1> CreateVirtualSiteAsync(string virtual_site_id, CreateVirtualSiteRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        UpdateVirtualSiteReplyV1 UpdateVirtualSite(string virtual_site_id, UpdateVirtualSiteRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<UpdateVirtualSiteReplyV1> UpdateVirtualSiteAsync(string virtual_site_id, UpdateVirtualSiteRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        UpdateVirtualSiteServiceStatusReplyV1 UpdateVirtualSiteServiceStatus(string virtual_site_id, UpdateVirtualSiteServiceStatusRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<UpdateVirtualSiteServiceStatusReplyV1> UpdateVirtualSiteServiceStatusAsync(string virtual_site_id, UpdateVirtualSiteServiceStatusRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        UpdateVirtualSiteServicesReplyV1 UpdateVirtualSiteServices(string virtual_site_id, UpdateVirtualSiteServicesRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<UpdateVirtualSiteServicesReplyV1> UpdateVirtualSiteServicesAsync(string virtual_site_id, UpdateVirtualSiteServicesRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        UpdateVirtualSiteTagsReplyV1 UpdateVirtualSiteTags(string virtual_site_id, UpdateVirtualSiteTagsRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<UpdateVirtualSiteTagsReplyV1> UpdateVirtualSiteTagsAsync(string virtual_site_id, UpdateVirtualSiteTagsRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
        GetAuditEntriesReplyV1 GetAuditEntries(string virtual_site_id, GetAuditEntriesRequestV1 body, string obrotro_TransactionId = null);
        
        System.Threading.Tasks.Task<GetAuditEntriesReplyV1> GetAuditEntriesAsync(string virtual_site_id, GetAuditEntriesRequestV1 body, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}

#pragma warning restore 108
#pragma warning restore 114
#pragma warning restore 472
