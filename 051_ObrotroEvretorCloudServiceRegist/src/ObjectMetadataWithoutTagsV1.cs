namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using System = global::System;
    using Collections = global::System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class ObjectMetadataWithoutTagsV1
    {
        [Newtonsoft.Json.JsonPropertyAttribute("created", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GoogleProtobufTimestamp Created { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("lastModified", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GoogleProtobufTimestamp LastModified { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("version", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Version { get; set; }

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

        public static ObjectMetadataWithoutTagsV1 FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ObjectMetadataWithoutTagsV1>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
