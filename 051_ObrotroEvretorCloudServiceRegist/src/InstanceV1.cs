namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class InstanceV1
    {
        [Newtonsoft.Json.JsonPropertyAttribute("serviceRegistryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceRegistryId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("instanceId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstanceId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("info", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public InstanceCoreV1 Info { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("status", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public InstanceStatus Status { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ttl", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ttl { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lastHeartBeat", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GoogleProtobufTimestamp LastHeartBeat { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("metaData", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObjectMetadataWithoutTagsV1 MetaData { get; set; }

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

        public static InstanceV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<InstanceV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
