namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Hold account error information.
    /// </summary>
    [Serializable]
    [DataContract(Name = "AccountError", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class AccountError : IExtensibleDataObject
    {
        /// <summary>
        /// The extension data
        /// </summary>
        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionData;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountError"/> class.
        /// </summary>
        /// <param name="accountSid">AD SID of the account.</param>
        /// <param name="accountName">The account name.</param>
        /// <param name="errorCode">The error code.</param>
        public AccountError(string accountSid, string accountName, ADIdentityStatus errorCode)
        {
            // These values come straight from the arguments with no check, so a null SID or name
            // is kept as given.
            this.ADAccountSid = accountSid;
            this.ADAccountName = accountName;
            this.ErrorReason = errorCode;
        }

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
        /// Gets or sets The error reason.
        /// </summary>
        [DataMember]
        public ADIdentityStatus ErrorReason { get; set; }

        /// <summary>
        /// Gets or sets error details.
        /// </summary>
        [DataMember]
        public Exception DiagnosticInformation { get; set; }

        /// <summary>
        /// Gets or sets the extension data.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            // The value is held only so that members a newer contract adds survive a data-contract
            // round trip; it is not part of the binary form.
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
