/*
 * Data contract for changing a service account chosen by ServiceAccountUid. It has no Set flags,
 * so omitted fields arrive as null.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "SetServiceAccountParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class SetServiceAccountParameters
    {
        [DataMember]
        public Guid ServiceAccountUid { get; set; }

        [DataMember]
        public string AccountId { get; set; }

        [DataMember]
        public char[] AccountSecret { get; set; }

        /// <summary>
        /// Nullable, unlike in NewServiceAccountParameters, so an omitted expiry arrives as null.
        /// </summary>
        [DataMember]
        public DateTime? SecretExpiryTime { get; set; }

        [DataMember]
        public string[] Capabilities { get; set; }

        [DataMember]
        public Guid? LoggingId { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
