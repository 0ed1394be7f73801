using System;

namespace Obrotro.Xaxd.Cloud.AclStore
{
	#pragma warning disable // Disable all warnings

	/// <summary>Encapsulates access control information for a principal on a given resource. Similar to an Access-Control-List</summary>
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public partial class Acl : AclSlim
	{
        public Acl() { }

        public Acl(AclImportDefinition aclImportDefinition)
        {
            if (aclImportDefinition == null)
            {
                throw new ArgumentNullException(nameof(aclImportDefinition));
            }

            Created         = DateTime.UtcNow;
            LastModified    = DateTime.UtcNow;
            Identity        = aclImportDefinition.Identity;
            Permissions     = aclImportDefinition.Permissions;
            Disabled        = aclImportDefinition.Disabled;
            LinkedIdentity  = aclImportDefinition.LinkedIdentity;
            Provider        = aclImportDefinition.Provider;
            Type            = aclImportDefinition.Type;
            Version         = 1;
            ETag            = $"{Provider}:{Identity}:{Version}";
        }

		[Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Key { get; set; }
        
        [Newtonsoft.Json.JsonProperty("hRef", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string HRef { get; set; }

        public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static Acl FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<Acl>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
	}
}
