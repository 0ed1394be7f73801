using Obrotro.Xaxd.Cloud.AclStore;
using System.Collections.Generic;
namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class Store 
    {
        [Newtonsoft.Json.JsonProperty("rootPath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RootPath { get; set; }
        /// <summary>
        /// The store's name
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// Unique resource name of this store
        /// </summary>
        [Newtonsoft.Json.JsonProperty("urn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Urn { get; set; }

        /// <summary>
        /// Types of permissions this store supports
        /// </summary>
        [Newtonsoft.Json.JsonProperty("permissions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Permissions { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static Store FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Store>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
