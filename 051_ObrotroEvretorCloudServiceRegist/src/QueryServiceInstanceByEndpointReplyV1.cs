namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class QueryServiceInstanceByEndpointReplyV1
    {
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

        public static QueryServiceInstanceByEndpointReplyV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QueryServiceInstanceByEndpointReplyV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
