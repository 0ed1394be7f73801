namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Obrotro.Fma.Sdk.DelegatedAdminInterfaces;

    /// <summary>
    /// Model that represents the results of an identity pool query
    /// </summary>
    [Serializable]
    [DataContract(Name = "IdentityPool", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityPool : IExtensibleDataObject
    {
        /// <summary>
        /// The field keeps unknown data-contract members so newer pool fields survive a pass
        /// through this type.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        /// <summary>
        /// Gets or sets the explitly provided name of the identity pool
        /// </summary>
        [DataMember]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the identity pool
        /// </summary>
        [DataMember]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// Gets or sets the naming scheme used to generate names for storefront computer accounts
        /// </summary>
        [DataMember]
        public string NamingScheme { get; set; }

        /// <summary>
        /// Gets or sets the TypeId of the naming scheme used to generate names for computer accounts
        /// </summary>
        [DataMember]
        public ADIdentityNamingScheme NamingSchemeType { get; set; }

        /// <summary>
        /// Gets or sets the starting count for the naming scheme used to generate names for computer accounts
        /// </summary>
        [DataMember]
        public int StartCount { get; set; }

        /// <summary>
        /// Gets or sets the Organizational unit used when provisioning AD accounts for Storefront. Can be empty string to indicate no OU.
        /// </summary>
        [DataMember]
        public string OU { get; set; }

        /// <summary>
        /// Gets or sets the Domain that is used when provisioning AD accounts for Storefront
        /// </summary>
        [DataMember]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the ad pool is locked.
        /// </summary>
        [DataMember]
        public bool Lock { get; set; }

        /// <summary>
        /// Gets or sets the scope objects associated with the Identity Pool objects
        /// </summary>
        [DataMember(Order = 2)]
        public ScopeReference[] Scopes { get; set; }

        /// <summary>
        /// Gets or sets the key, value collection of identity pool metadata
        /// </summary>
        [DataMember]
        public IDictionary<string, string> MetadataMap { get; set; }

        /// <summary>
        /// Gets or sets the number of available accounts.
        /// </summary>
        /// <value>
        /// The available accounts.
        /// </value>
        [DataMember]
        public int AvailableAccounts { get; set; }

        /// <summary>
        /// Gets or sets the number of in use accounts.
        /// </summary>
        /// <value>
        /// The in use accounts.
        /// </value>
        [DataMember]
        public int InUseAccounts { get; set; }

        /// <summary>
        /// Gets or sets the number of tainted accounts.
        /// </summary>
        /// <value>
        /// The tainted accounts.
        /// </value>
        [DataMember]
        public int TaintedAccounts { get; set; }

        /// <summary>
        /// Gets or sets the number of error accounts.
        /// </summary>
        /// <value>
        /// The error accounts.
        /// </value>
        [DataMember]
        public int ErrorAccounts { get; set; }

        /// <summary>
        /// Gets or sets the Tenant Id used to for Azure AD identity.
        /// </summary>
        /// <value>
        /// Tenant Id of the Azure AD Tenant that's associated with the identity pool.
        /// </value>
        [DataMember(Order = 3)]
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Gets or sets the ResourceLocation Id
        /// </summary>
        [DataMember]
        public Guid? ResourceLocationId { get; set; }

        /// <summary>
        /// Gets or sets the zone id
        /// </summary>
        [DataMember]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this pool is exclusively for workgroup machine
        /// </summary>
        [DataMember]
        public bool WorkgroupMachine { get; set; }

        /// <summary>
        /// Gets or sets the idenity type of the identity pool
        /// </summary>
        [DataMember]
        public string IdentityType { get; set; }

        /// <summary>
        /// Gets or sets the identity identity of the identity pool
        /// </summary>
        [DataMember]
        public string IdentityContent { get; set; }

        /// <summary>
        /// Gets or sets the device management type of the identity pool
        /// </summary>
        [DataMember]
        public string DeviceManagementType { get; set; }

        /// <summary>
        /// Gets or sets the ServiceAccount uids
        /// </summary>
        [DataMember]
        public string[] ServiceAccountUid { get; set; }

        /// <inheritdoc />
        public ExtensionDataObject ExtensionData
        {
            // The accessors only store the serializer's object; this field is not serialized in
            // binary form.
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
        /// Convert to string
        /// </summary>
        /// <returns>String containing type and other member names of field</returns>
        public override string ToString()
        {
            // base.ToString() gives the type name, for example "...IdentityPool : Name Pool1
            // (guid)". A null name prints as empty.
            return base.ToString() + " : Name " + (this.IdentityPoolName ?? string.Empty) + " (" + this.IdentityPoolUid.ToString() + ")";
        }
    }
}
