#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?' for when c# generator generates
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591: Missing XML comment for publicly visible type or member ..."

namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System = global::System;
    using Microsoft.Extensions.Logging;
    using Obrotro.Xaxd.Rest.Client.Interfaces;
    using Obrotro.Xaxd.Signer.Client;
    using Newtonsoft.Json;

    /// <summary>AuditEntry</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class AuditEntry : AuditEntryBase 
    {
        /// <summary>Gets or sets the provider.</summary>
        [JsonProperty("provider", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Provider { get; set; }
        
        /// <summary>Gets or sets the e tag.</summary>
        [JsonProperty("eTag", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }
        
        /// <summary>Gets or sets the key.</summary>
        [JsonProperty("key", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static new AuditEntry FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AuditEntry>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
