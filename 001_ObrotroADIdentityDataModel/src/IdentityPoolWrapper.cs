namespace Obrotro.ADIdentity.DataModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    
    /// <summary>
    /// Class to represent an IdentityPool model
    /// </summary>
    public class IdentityPoolWrapper : IdentityPool
    {
        /// <summary>
        /// These are checked as a name prefix; the property below hands them out read-only so
        /// callers cannot change the shared array.
        /// </summary>
        private static readonly string[] ReservedKeywordsArray = 
        {
            "-GATEWAY",
            "-GW",
            "-TAC"
        };

        /// <summary>
        /// The underscore and space are included, so both are rejected in pool names.
        /// </summary>
        private static readonly char[] IllegalCharsArray =
        {
            '\\', '/', ':', '*', '?', '"', '<', '>', '|',
            ',', '~', '!', '@', '$', '%', '^', '&', '\'',
            '(', ')', '{', '}', '_', ' '
        };

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public IdentityPoolWrapper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="identityPool">The Identity Pool.</param>
        public IdentityPoolWrapper(IdentityPool identityPool)
        {
            // Scopes, MetadataMap, the account counters, ServiceAccountUid and ExtensionData are
            // not copied, so the wrapper starts with defaults for them.
            this.IdentityPoolName = identityPool.IdentityPoolName;
            this.IdentityPoolUid = identityPool.IdentityPoolUid;
            this.OU = identityPool.OU;
            this.StartCount = identityPool.StartCount;
            this.Domain = identityPool.Domain;
            this.NamingSchemeType = identityPool.NamingSchemeType;
            this.NamingScheme = identityPool.NamingScheme;
            this.Lock = identityPool.Lock;
            this.TenantId = identityPool.TenantId;
            this.ZoneUid = identityPool.ZoneUid;
            this.ResourceLocationId = identityPool.ResourceLocationId;
            this.WorkgroupMachine = identityPool.WorkgroupMachine;
            this.IdentityType = identityPool.IdentityType;
            this.IdentityContent = identityPool.IdentityContent;
            this.DeviceManagementType = identityPool.DeviceManagementType;
        }

        /// <summary>
        /// Gets the reserved keywords that are not allowed for use as a Identity Pool name prefix.
        /// </summary>
        public static ICollection<string> ReservedKeywords
        {
            get
            {
                // Each call wraps the same static array in a new read-only view, so writes throw
                // rather than changing the array.
                return new ReadOnlyCollection<string>(ReservedKeywordsArray);
            }
        }

        /// <summary>
        /// Gets the illegal characters that are not allowed for use as part of a Identity Pool name prefix.
        /// </summary>
        public static ICollection<char> IllegalChars
        {
            get
            {
                return new ReadOnlyCollection<char>(IllegalCharsArray);
            }
        }

        /// <summary>
        /// Normalizes input fields that were not provided in creation of IdentityPool
        /// </summary>
        public void NormalizeInput()
        {
            // Zero is treated as "not given" and becomes 1, so a start count of 0 can never be
            // kept.
            if (this.StartCount == 0)
            {
                this.StartCount = 1;
            }

            // This turns a null scheme into an empty one; an empty value stays as it is.
            if (string.IsNullOrEmpty(this.NamingScheme))
            {
                this.NamingScheme = string.Empty;
            }

            if (string.IsNullOrEmpty(this.OU))
            {
                this.OU = string.Empty;
            }

            if (string.IsNullOrEmpty(this.IdentityType))
            {
                // The type is derived from WorkgroupMachine only when no type was supplied, so an
                // explicit type is never overridden.
                this.IdentityType = this.WorkgroupMachine ? "Workgroup" : "ActiveDirectory";
            }

            if (string.IsNullOrEmpty(this.DeviceManagementType))
            {
                // "None" matches the default described for ExportIdentityPool.
                this.DeviceManagementType = "None";
            }
        }
    }
}
