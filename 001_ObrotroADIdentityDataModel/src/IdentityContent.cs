namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Newtonsoft.Json;

    /// <summary>
    /// IdentityContent type to hold AzureAD Identity content information
    /// </summary>
    [Serializable]
    [DataContract(Name = "IdentityContent", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityContent : IExtensibleDataObject
    {
        /// <summary>
        /// The field holds unknown data-contract members. Json.NET does not use it, so unknown JSON
        /// properties are dropped by FromJson and ToJson.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        /// <summary>
        /// Gets or sets the version of the IdentityContent data structure that is serialized in JSON format
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the AzureAD Tenant Id that VDAs belong to
        /// </summary>
        [DataMember]
        public Guid? AzureADTenantId { get; set; }

        /// <summary>
        /// Gets or sets the AzureAD Security group used to identity pool
        /// </summary>
        [DataMember]
        public IdentityContentSecurityGroup SecurityGroup { get; set; }

        /// <inheritdoc />
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionData;
            }

            set
            {
                this.extensionData = value;
            }
        }

        /// <summary>
        /// Deserialize an JSON string to an IdentityContent object
        /// </summary>
        /// <param name="identityContent">a JSON string</param>
        /// <returns>an IdentityContent object</returns>
        public static IdentityContent FromJson(string identityContent)
        {
            // A null or empty input gives null instead of a Json.NET exception. Malformed JSON
            // still throws.
            if (!string.IsNullOrEmpty(identityContent))
            {
                return JsonConvert.DeserializeObject<IdentityContent>(identityContent);
            }

            return null;
        }

        /// <summary>
        /// Serializes an identity content to JSON string
        /// </summary>
        /// <param name="identityContent">Identity Content</param>
        /// <returns>A JSON serialized string</returns>
        public static string ToJson(IdentityContent identityContent)
        {
            if (identityContent != null)
            {
                // This uses the default Json.NET settings, so property names match the C# names,
                // for example "AzureADTenantId". Renaming a property changes the stored JSON.
                return JsonConvert.SerializeObject(identityContent);
            }

            // A null content gives an empty string, which FromJson turns back into null, so the
            // pair round-trips an absent value.
            return string.Empty;
        }
    }

    /// <summary>
    /// IdentityContentSecurityGroup to hold Azure AD IdentityContent's AD Security group info
    /// </summary>
    [Serializable]
    [DataContract(Name = "IdentityContentSecurityGroup", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityContentSecurityGroup
    {
        /// <summary>
        /// Gets or sets the object id of the AD Group
        /// </summary>
        [DataMember]
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the name of the AD Group
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of of the AD Group Type
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the group is Obrotro managed.
        /// </summary>
        /// <value>
        /// true if the group is Obrotro managed, false if it is managed by the Security Group Api.
        /// </value>
        [DataMember]
        public bool ObrotroManaged { get; set; }

        /// <summary>
        /// Gets or sets the match rules
        /// </summary>
        [DataMember]
        public List<SecurityGroupMatchRule> MatchRules { get; set; }
    }
}
