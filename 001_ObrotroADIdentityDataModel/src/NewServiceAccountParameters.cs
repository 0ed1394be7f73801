/*
 * Data contract carrying the fields for creating a service account: provider type and identifier,
 * account id, secret and its expiry, capabilities, scopes, tenant and display text.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "NewServiceAccountParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewServiceAccountParameters
    {
        [DataMember]
        public string IdentityProviderType { get; set; }

        [DataMember]
        public string IdentityProviderIdentifier { get; set; }

        [DataMember]
        public string AccountId { get; set; }

        /// <summary>
        /// The secret travels as a char array, the same type that
        /// ServiceAccountInternal.AccountSecret exposes.
        /// </summary>
        [DataMember]
        public char[] AccountSecret { get; set; }

        /// <summary>
        /// Not nullable, so an omitted value deserializes as DateTime.MinValue. In
        /// SetServiceAccountParameters the same field is nullable.
        /// </summary>
        [DataMember]
        public DateTime SecretExpiryTime { get; set; }

        [DataMember]
        public string[] Capabilities { get; set; }

        [DataMember]
        public string[] Scope { get; set; }

        [DataMember]
        public Guid? LoggingId { get; set; }

        [DataMember]
        public Guid? TenantId { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
