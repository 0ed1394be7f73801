using Obrotro.Xaxd.Cloud.AclStore;
using System;
namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class Policy : PolicySlim
    {
        public static Policy From(PolicyBase policyBase)
        {
            if (policyBase == null)
            {
                throw new ArgumentNullException(nameof(policyBase));
            }

            var result = new Policy
            {
                Name = policyBase.Name,
                Created = DateTime.UtcNow,
                LastModified = DateTime.UtcNow,
                Description = policyBase.Description,
                Parameters = policyBase.Parameters,
                Permissions = policyBase.Permissions,
                Version = 1
            };
            
            result.ETag = $"{result.Name}:{result.Version}";
            return result;
        }

        [Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Key { get; set; }

        [Newtonsoft.Json.JsonProperty("hRef", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HRef { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static Policy FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Policy>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
