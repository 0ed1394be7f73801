namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents data required to create an Active Directory Machine Identity in a domain.
    /// </summary>
    [DataContract(Name = "ImportIdentityPoolParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImportIdentityPoolParameters
    {
        /// <summary>
        /// Gets or sets the identity data to broker in this pool.
        /// </summary>
        [DataMember]
        public string ImportData { get; set; }

        /// <summary>
        /// Gets or sets the scope requested by the caller.
        /// </summary>
        [DataMember]
        public string[] Scope { get; set; }

        /// <summary>
        /// Gets or sets the logging id
        /// </summary>
        [DataMember]
        public Guid? LoggingId { get; set; }

        /// <summary>
        /// Gets or sets the zone id
        /// </summary>
        [DataMember]
        public Guid? ZoneUid { get; set; }
    }
}
