namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System = global::System;
    using Newtonsoft.Json;
    using Obrotro.Xaxd.Cloud.AclStore;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class RpcRequest 
    {
        /// <summary>Describes an RPC method:  &#xD;
        /// DeleteAcl &#xD;
        /// GetAcl &#xD;
        /// CreateAcl &#xD;
        /// GetAcls &#xD;
        /// NewAclAlias &#xD;
        /// DeleteAclAlias &#xD;
        /// GetAclAlias</summary>
        [Newtonsoft.Json.JsonProperty("rpcMethod", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public RpcMethod RpcMethod { get; set; }

        [Newtonsoft.Json.JsonProperty("request", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Request { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static RpcRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RpcRequest>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
