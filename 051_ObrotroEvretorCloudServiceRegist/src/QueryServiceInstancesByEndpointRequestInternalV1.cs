namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class QueryServiceInstancesByEndpointRequestInternalV1
    {
        [Newtonsoft.Json.JsonPropertyAttribute("serviceRegistryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceRegistryId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("endpointName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EndpointName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("skipCache", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool SkipCache { get; set; }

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

        public static QueryServiceInstancesByEndpointRequestInternalV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QueryServiceInstancesByEndpointRequestInternalV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
