using Obrotro.Xaxd.Cloud.AclStore;
using System;
using System.Collections.Generic;
namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class AclSlim : AclBase
    {
        /// <summary>
        /// Timestamp at which acl was last modified/updated
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastModified", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset LastModified
        {
            get; set; }
            /// <summary>
            /// Timestamp at which acl was created
            /// </summary>
            [Newtonsoft.Json.JsonProperty("created", Required = Newtonsoft.Json.Required.Always)]
            [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
            public System.DateTimeOffset Created { get; set; }
            /// <summary>
            /// Version number used for optimistic concurrency&#xD;
            /// </summary>
            [Newtonsoft.Json.JsonProperty("version", Required = Newtonsoft.Json.Required.Always)]
            public long Version { get; set; }
            /// <summary>
            /// Caller may send an etags in GetAcl and DeleteAcl operations&#xD;
            /// If this etags matches the value in resource store hosts return&#xD;
            /// a no-op as a performance optimization.&#xD;
            /// &#xD;
            /// The goal of this optimization is to avoid unmarshaling aclResource stored&#xD;
            /// in a database store when resource has not changed.&#xD;
            /// </summary>
            [Newtonsoft.Json.JsonProperty("eTag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string ETag { get; set; }

            /// <summary>
            /// Policy associations bound to the Acl
            /// </summary>
            [Newtonsoft.Json.JsonProperty("policyAssociations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<AclPolicyAssociation> PolicyAssociations { get; set; }

            /// <summary>
            /// Policies that apply the policy association to acl
            /// </summary>
            [Newtonsoft.Json.JsonProperty("policies", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public System.Collections.Generic.ICollection<Policy> Policies { get; set; }

            public string ToJson()
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
            }

            public static AclSlim FromJson(string data)
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<AclSlim>(data, new Newtonsoft.Json.JsonSerializerSettings());
            }
        }
    }
