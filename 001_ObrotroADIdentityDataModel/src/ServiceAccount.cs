/*
 * Data contract for a service account as returned to callers, with no secret;
 * ServiceAccountInternal derives from it to add one. Members serialize in Order groups,
 * alphabetically within each group, so ServiceAccountUid comes first. ExtensionData holds unknown
 * members so they survive a data-contract round trip.
 */
using System;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.DelegatedAdminInterfaces;
using Obrotro.Fma.Sdk.ServiceCore.Common;
namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract(Name = "ServiceAccount", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class ServiceAccount : IExtensibleDataObject
    {
        /// <summary>
        /// Excluded from binary serialization; only the data-contract path fills it.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        [DataMember(Order = 1)]
        public Guid ServiceAccountUid { get; set; }

        [DataMember(Order = 2)]
        public string IdentityProviderType { get; set; }

        [DataMember(Order = 2)]
        public string IdentityProviderIdentifier { get; set; }

        [DataMember(Order = 2)]
        public string AccountId { get; set; }

        [DataMember(Order = 2)]
        public DateTime SecretExpiryTime { get; set; }

        /// <summary>
        /// Each entry pairs a capability name with an optional effective scope.
        /// </summary>
        [DataMember(Order = 3)]
        public ServiceAccountCapabilityReference[] Capabilities { get; set; }

        [DataMember(Order = 3)]
        public bool IsHealthy { get; set; }

        [DataMember(Order = 3)]
        public string FailureReason { get; set; }

        [DataMember(Order = 3)]
        public ScopeReference[] Scopes { get; set; }

        [DataMember(Order = 3)]
        public Guid? TenantId { get; set; }

        [DataMember(Order = 3)]
        public string DisplayName { get; set; }

        [DataMember(Order = 3)]
        public string Description { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }
        public override string ToString()
        {
            // base.ToString gives the runtime type name, so a derived instance shows its own type.
            // Example: AccountId "svc" gives "<type> : Name svc (<uid>)", and a null AccountId
            // leaves the name empty.
            return base.ToString() + " : Name " + (AccountId ?? string.Empty) + " (" + ServiceAccountUid + ")";
        }
    }
}
