namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// ADGroup type holds information about AD security groups
    /// </summary>
    [Serializable]
    [DataContract(Name = "ADGroup", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class ADGroup : IExtensibleDataObject
    {
        /// <summary>
        /// The field is marked NonSerialized so binary serialization skips it; unknown
        /// data-contract members are still kept in it across a round trip.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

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
        /// Gets or sets the type of the AD Group Group [e.g Security, SyncedFromOnPremises]
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the membership rule of the AD Group
        /// </summary>
        [DataMember]
        public string MembershipRule { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this group is a security
        /// </summary>
        [DataMember]
        public bool SecurityEnabled { get; set; }

        /// <inheritdoc />
        public virtual ExtensionDataObject ExtensionData
        {
            // The property is virtual so derived groups such as AzureADSecurityGroup can override
            // where unknown members are kept.
            get
            {
                return this.extensionData;
            }

            set
            {
                this.extensionData = value;
            }
        }
    }
}
