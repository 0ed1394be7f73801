/*
 * Data contract for changing an existing identity pool, which is selected by IdentityPoolUid. Most
 * optional fields come with a Set flag, so a caller can mark a field as supplied even when its
 * value is null, 0 or false. The Azure AD fields, AllowUnicode and PassThru have no such flag.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "SetIdentityPoolParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class SetIdentityPoolParameters
    {
        [DataMember]
        public string IdentityPoolName { get; set; }

        [DataMember]
        public Guid IdentityPoolUid { get; set; }

        [DataMember]
        public string NamingScheme { get; set; }

        /// <summary>
        /// Companion flag for NamingScheme; every Set flag below plays the same role for the field
        /// just above it.
        /// </summary>
        [DataMember]
        public bool SetNamingScheme { get; set; }

        [DataMember]
        public ADIdentityNamingScheme NamingSchemeType { get; set; }

        [DataMember]
        public bool SetNamingSchemeType { get; set; }

        /// <summary>
        /// 0 is a valid count, so only SetStartCount shows whether this value was supplied.
        /// </summary>
        [DataMember]
        public int StartCount { get; set; }

        [DataMember]
        public bool SetStartCount { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public bool SetDomain { get; set; }

        [DataMember]
        public string OU { get; set; }

        [DataMember]
        public bool SetOU { get; set; }

        /// <summary>
        /// Nullable, so together with SetZoneUid a caller can supply null on purpose.
        /// </summary>
        [DataMember]
        public Guid? ZoneUid { get; set; }

        [DataMember]
        public bool SetZoneUid { get; set; }

        [DataMember]
        public string AzureADSecurityGroupName { get; set; }

        [DataMember]
        public string AzureADAccessToken { get; set; }

        [DataMember]
        public Guid? AzureADTenantId { get; set; }

        [DataMember]
        public bool AllowUnicode { get; set; }

        [DataMember]
        public bool PassThru { get; set; }

        /// <summary>
        /// Null and an empty array are distinct values; SetServiceAccountUid marks whether either
        /// was supplied.
        /// </summary>
        [DataMember]
        public Guid[] ServiceAccountUid { get; set; }

        [DataMember]
        public bool SetServiceAccountUid { get; set; }

        [DataMember]
        public Guid? LoggingId { get; set; }
    }
}
