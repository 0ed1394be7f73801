namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Identity models an identity used to mutate an ADAccount.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Identity", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class Identity : IExtensibleDataObject
    {
        /// <summary>
        /// The data kept for unknown contract members is not copied by the copy constructor.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        /// <summary>
        /// Initializes a new instance of the <see cref="Identity"/> class.
        /// </summary>
        /// <param name="identity">Identity to set this identity.</param>
        public Identity(Identity identity)
        {
            // This is a field-by-field copy that throws if identity is null. A new property must
            // be added here, or copies such as AccountDetails will silently lose it. ExtensionData
            // is not copied.
            this.ADAccountName = identity.ADAccountName;
            this.ADAccountSid = identity.ADAccountSid;
            this.ADAccountGuid = identity.ADAccountGuid;
            this.Domain = identity.Domain;
            this.DomainControllerHint = identity.DomainControllerHint;
            this.Lock = identity.Lock;
            this.State = identity.State;
            this.AccountDisabled = identity.AccountDisabled;
            this.AccountLocked = identity.AccountLocked;
            this.TenantId = identity.TenantId;
            this.VdaHostId = identity.VdaHostId;
            this.TrustServiceInstanceId = identity.TrustServiceInstanceId;
            this.WorkgroupMachine = identity.WorkgroupMachine;
            this.IdentityType = identity.IdentityType;
            this.DeviceManagementType = identity.DeviceManagementType;
            // PublicKey is copied but has no DataMember, so it never crosses the data-contract
            // boundary.
            this.PublicKey = identity.PublicKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Identity"/> class.
        /// </summary>
        public Identity()
        {
        }

        /// <summary>
        /// Gets or sets the SID of the AD account.
        /// </summary>
        /// <value>
        /// SID of the account.
        /// </value>
        [DataMember]
        public string ADAccountSid { get; set; }

        /// <summary>
        /// Gets or sets the full account name of an AD account in the form DOMAIN\COMPUTERNAME$. 
        /// This is the value returned by *AccountName methods. 
        /// You provide an account name to the *Account / *AccountName methods 
        /// in the form COMPUTERNAME$ or in the form DOMAIN\COMPUTERNAME$. 
        /// If the latter form, the DOMAIN element must match that 
        /// specified by the Identity.Domain property or that of the specified DomainAdminId.
        /// </summary>
        /// <value>
        /// The name of the ad account.
        /// </value>
        [DataMember]
        public string ADAccountName { get; set; }

        /// <summary>
        /// Gets or sets the GUID of an AD account.
        /// </summary>
        /// <value>
        /// GUID of the account.
        /// </value>
        [DataMember]
        public Guid ADAccountGuid { get; set; }

        /// <summary>
        /// Gets or sets the domain that an AD account resides in, or is to be created into.
        /// For a domain-joined machine this defaults to the machine's primary domain.
        /// </summary>
        /// <value>
        /// The name of the domain that an AD account resides in,
        /// or is to be created into.
        /// </value>
        [DataMember]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the state of account.
        /// </summary>
        [DataMember]
        public ADIdentityState State { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the identity should be locked on a domain controller in advance of use.
        /// </summary>
        [DataMember]
        public bool Lock { get; set; }

        /// <summary>
        /// Gets or sets the DNS-qualified name of a domain controller targeted during AD account operations.
        /// </summary>
        /// <value>
        /// The DNS-qualified name of a domain controller targeted during AD account operations.
        /// </value>
        [DataMember]
        public string DomainControllerHint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AD account is locked out. When set, subsequent (Get)AccountLocked methods will return this value.
        /// </summary>
        [DataMember]
        public bool AccountLocked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AD account is disabled. When set, subsequent (Get)AccountDisabled methods will return this value.
        /// </summary>
        [DataMember]
        public bool AccountDisabled { get; set; }

        /// <summary>
        /// Gets or sets the Tenant Id of an AD account.
        /// </summary>
        /// <value>
        /// Tenant Id of the account.
        /// </value>
        [DataMember(Order = 2)]
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Gets or sets the VDA's Host Id
        /// </summary>
        [DataMember(Order = 3)]
        public Guid? VdaHostId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the account is for a workgroup machine.
        /// </summary>
        [DataMember(Order = 3)]
        public bool WorkgroupMachine { get; set; }

        /// <summary>
        /// Gets or sets the identity type (ActiveDirectory, Workgroup, AzureAD, MockAD)
        /// </summary>
        [DataMember(Order = 3)]
        public string IdentityType { get; set; }

        /// <summary>
        /// Gets or sets the device management type if the identity is AzureAD (None, Mdm)
        /// </summary>
        [DataMember(Order = 3)]
        public string DeviceManagementType { get; set; }

        /// <summary>
        /// Gets or sets the trust service instance Id of an AD account.
        /// </summary>
        /// <value>
        /// This is the "unique" destination or postmaster for that service, such as the corresponding database.
        /// </value>
        [DataMember(Order = 4)]
        public string TrustServiceInstanceId { get; set; }

        /// <summary>
        /// Gets or sets the public key of a non-domain joined Azure AD account.
        /// </summary>
        public string PublicKey { get; set; }

        /// <inheritdoc />
        public ExtensionDataObject ExtensionData
        {
            // Members added by newer senders are kept here for round trips; this field is excluded
            // from binary serialization.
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
                // A null or empty name gives an empty string.
                if (string.IsNullOrEmpty(this.ADAccountName))
                {
                    return string.Empty;
                }

                // Only the text after the last backslash is kept, and all trailing '$' are
                // removed, for example "DOM\\PC01$" becomes "PC01". A name of only backslashes
                // makes the index below throw.
                var splitterm = this.ADAccountName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                return splitterm[splitterm.Length - 1].TrimEnd(new[] { '$' });
            }
        }

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>String containing type AD account name of corresponding identity.</returns>
        public override string ToString()
        {
            // This may return null when no account name is set.
            return this.ADAccountName;
        }
    }
}
