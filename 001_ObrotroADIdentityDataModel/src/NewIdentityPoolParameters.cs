/*
 * Data contract carrying the settings for creating an identity pool: the name, naming pattern and
 * its kind, domain and OU, start count, scopes, Azure AD group details and service accounts. It is
 * serialized under the MachineCreation Definitions namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "NewIdentityPoolParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewIdentityPoolParameters
    {
        [DataMember]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Pattern text. SecurityGroupMatchRule.ToMatchRuleValue reads the span from the first to
        /// the last # in such a pattern as the counter part.
        /// </summary>
        [DataMember]
        public string NamingScheme { get; set; }

        [DataMember]
        public ADIdentityNamingScheme NamingSchemeType { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string OU { get; set; }

        [DataMember]
        public bool AllowUnicode { get; set; }

        /// <summary>
        /// Plain int, so a message that omits it deserializes as 0.
        /// </summary>
        [DataMember]
        public int StartCount { get; set; }
        
        [DataMember]
        public string[] Scope { get; set; }

        /// <summary>
        /// Nullable, so an omitted id arrives as null rather than as Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid? LoggingId { get; set; }

        [DataMember]
        public Guid? TenantId { get; set; }

        [DataMember]
        public Guid? ZoneUid { get; set; }

        [DataMember]
        public bool WorkgroupMachine { get; set; }

        [DataMember]
        public string IdentityType { get; set; }

        [DataMember]
        public string DeviceManagementType { get; set; }

        [DataMember]
        public string AzureADSecurityGroupName { get; set; }

        [DataMember]
        public string AzureADAccessToken { get; set; }

        [DataMember]
        public Guid? AzureADTenantId { get; set; }

        /// <summary>
        /// Array of service account uids; it is null when the caller supplies none.
        /// </summary>
        [DataMember]
        public Guid[] ServiceAccountUid { get; set; }
    }
}
