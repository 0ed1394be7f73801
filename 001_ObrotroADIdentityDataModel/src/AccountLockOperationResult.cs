namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This defines the AD Account information needed for creating new AD Computer Accounts.
    /// This class is also used for define the lock/unlock AD Computer Account operation
    /// </summary>
    [Serializable]
    [DataContract(Name = "AccountLockOperationResult", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class AccountLockOperationResult : IExtensibleDataObject
    {
        /// <summary>
        /// The extension data
        /// </summary>
        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionData;

        /// <summary>
        /// Gets or sets the name of the ad account.
        /// </summary>
        [DataMember]
        public string ADAccountName { get; set; }

        /// <summary>
        /// Gets or sets the SID of the AD account.
        /// </summary>
        [DataMember]
        public string ADAccountSid { get; set; }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        [DataMember]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the machine is a workgroup machine
        /// </summary>
        [DataMember]
        public bool WorkgroupMachine { get; set; }

        /// <summary>
        /// Gets or sets the result
        /// </summary>
        [DataMember]
        public LockOperationResult Result { get; set; }

        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            // Unknown members from newer senders are kept here and written back when this result
            // is serialized again.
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
        /// Gets the computer name in the Non Domain Qualified format. This removes the domain prefix,
        /// if any, and the $ sign at the end of the AD Computer Account name.
        /// </summary>
        /// <value>
        /// The non domain qualified computer name.
        /// </value>
        public string NonDomainQualifiedADAccountName
        {
            get
            {
                // A null or empty name gives an empty string rather than an exception.
                if (string.IsNullOrEmpty(this.ADAccountName))
                {
                    return string.Empty;
                }

                // Empty pieces are dropped and only the last one is kept, so "DOM\\PC01$" and
                // "PC01$" both become "PC01". A name made only of backslashes leaves an empty
                // array, and the index on the next line then throws.
                var splitterm = this.ADAccountName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                // Every trailing '$' is trimmed, not just one, so "PC01$$" also becomes "PC01".
                return splitterm[splitterm.Length - 1].TrimEnd(new[] { '$' });
            }
        }
    }
}
