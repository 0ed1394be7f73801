namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class EndpointInfoV1
    {
        [Newtonsoft.Json.JsonPropertyAttribute("endpointName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EndpointName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("protocol", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Protocol { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("port", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Port { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("relativeUri", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RelativeUri { get; set; }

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

        public static EndpointInfoV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EndpointInfoV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
