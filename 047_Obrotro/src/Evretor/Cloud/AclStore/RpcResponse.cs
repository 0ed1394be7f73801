namespace Obrotro.Xaxd.Cloud.AclStore
{
    using Obrotro.Xaxd.Cloud.AclStore;
    using System = global::System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class RpcResponse
    {
        public GetAclResponse GetAclResponse()
        {
            if (RpcMethod != RpcMethod.GetAcl)
            {
                return null;
            }
            
            return ((JObject)Response)?.ToObject <GetAclResponse>();
        }

        public GetAclsResponse GetAclsResponse()
        {
            if (RpcMethod != RpcMethod.GetAcls)
            {
                return null;
            }
            
            return ((JObject)Response)?.ToObject <GetAclsResponse>();
        }

        [Newtonsoft.Json.JsonProperty("rpcMethod", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public RpcMethod RpcMethod { get; set; }

        [Newtonsoft.Json.JsonProperty("response", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Response { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static RpcResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RpcResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
