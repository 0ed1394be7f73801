namespace Obrotro.Xaxd.Cloud.AclStore
{
	#pragma warning disable // Disable all warnings

	/// <summary>Encapsulates access control information for a principal on a given resource. Similar to an Access-Control-List</summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public partial class AclPolicyAssociation : AclPolicyAssociationBase
	{

		[Newtonsoft.Json.JsonProperty("provider", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
		public string Provider { get; set; }

		[Newtonsoft.Json.JsonProperty("identity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public string Identity { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("version", Required = Newtonsoft.Json.Required.Always)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public long Version { get; set; }

        [Newtonsoft.Json.JsonProperty("aclVersion", Required = Newtonsoft.Json.Required.Always)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public long AclVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("eTag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public string ETag { get; set; }

        [Newtonsoft.Json.JsonProperty("created", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public System.DateTimeOffset Created { get; set; }

        [Newtonsoft.Json.JsonProperty("lastModified", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer would never call this property")]
        public System.DateTimeOffset LastModified { get; set; }

        public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static AclPolicyAssociation FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<AclPolicyAssociation>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
	}
}
