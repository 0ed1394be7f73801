namespace Obrotro.ADIdentity.DataModel
{
    using System;

    /// <summary>
    /// Holds AD account information
    /// </summary>
    public class ExportADAccount
    {
        /// <summary>
        /// Gets or sets the Account SID
        /// </summary>
        public string AccountSid { get; set; }

        /// <summary>
        /// Gets or sets the Account GUID
        /// </summary>
        public Guid AccountGuid { get; set; }

        /// <summary>
        /// Gets or sets the Domain Name
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the AD Identity State
        /// </summary>
        public ADIdentityState State { get; set; }

        /// <summary>
        /// Gets or sets the account name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the DC Name
        /// </summary>
        public string DomainControllerName { get; set; }

        /// <summary>
        /// Gets or sets the Time Created
        /// </summary>
        public DateTime TimeCreated { get; set; }
    }
}
