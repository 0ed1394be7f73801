namespace Obrotro.ADIdentity.DataModel
{
    using System;

    /// <summary>
    /// Holds the Identity Pool information
    /// </summary>
    public class ExportIdentityPool
    {
        /// <summary>
        /// Gets or sets the Identity Pool Name
        /// </summary>
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Gets or sets the naming scheme
        /// </summary>
        public string NamingScheme { get; set; }

        /// <summary>
        /// Gets or sets the Naming Scheme Type
        /// </summary>
        public ADIdentityNamingScheme NamingSchemeType { get; set; }

        /// <summary>
        /// Gets or sets the start count
        /// </summary>
        public int StartCount { get; set; }

        /// <summary>
        /// Gets or sets the OU.
        /// </summary>
        public string OU { get; set; }

        /// <summary>
        /// Gets or sets the Domain Name
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the identity pool is locked
        /// </summary>
        public bool Lock { get; set; }

        /// <summary>
        /// Gets or sets the Tenant ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Gets or sets the ResourceLocation Id
        /// </summary>
        public Guid? ResourceLocationId { get; set; }

        /// <summary>
        /// Gets or sets the zone ID
        /// </summary>
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AD pool is exclusively for workgroup machine
        /// </summary>
        public bool WorkgroupMachine { get; set; }

        /// <summary>
        /// Gets or sets the identity type. Defaults to AzureAD
        /// </summary>
        public string IdentityType { get; set; }

        /// <summary>
        /// Gets or sets the identity Content of the identity pool
        /// </summary>
        public string IdentityContent { get; set; }

        /// <summary>
        /// Gets or sets the device management type. Defaults to None
        /// </summary>
        public string DeviceManagementType { get; set; }

        /// <summary>
        /// Gets or sets the Accounts in the array
        /// </summary>
        public ExportADAccount[] Accounts { get; set; }
    }
}
