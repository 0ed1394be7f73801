namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class QueryServiceInstancesByEndpointReplyInternalV1
    {
        [Newtonsoft.Json.JsonPropertyAttribute("serviceRegistryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceRegistryId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("endpointName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EndpointName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("errorMessage", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("failed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool Failed { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("instanceInfos", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Collections.ICollection<InstanceV1> InstanceInfos { get; set; }

        private Collections.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonExtensionDataAttribute]
        public Collections.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Collections.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static QueryServiceInstancesByEndpointReplyInternalV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QueryServiceInstancesByEndpointReplyInternalV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
