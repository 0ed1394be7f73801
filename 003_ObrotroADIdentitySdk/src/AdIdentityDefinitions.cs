namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountDetails", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class AccountDetails : Identity
    {
        public AccountDetails() { }

        /// <summary>
        /// Constructor to convert an <see cref="Identity"/> to an <see cref="AccountDetails"/>
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="error"></param>
        public AccountDetails(Identity identity, AccountError error)
        {
            AccountError = error;
            ADAccountName = identity.ADAccountName;
            ADAccountSid = identity.ADAccountSid;
            ADAccountGuid = identity.ADAccountGuid;
            Domain = identity.Domain;
            DomainControllerHint = identity.DomainControllerHint;
            Lock = identity.Lock;
            State = identity.State;
        }

        /// <summary>
        /// Gets or sets AccountError for the AccountDetails object
        /// </summary>
        [DataMember]
        public AccountError AccountError { get; set; }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Identity", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    [KnownType(typeof(AccountDetails))]
    [KnownType(typeof(IdentityInPool))]
    public class Identity
    {
        [DataMember]
        public Guid ADAccountGuid { get; set; }

        [DataMember]
        public string ADAccountName { get; set; }

        [DataMember]
        public string ADAccountSid { get; set; }

        [DataMember]
        public bool AccountDisabled { get; set; }

        [DataMember]
        public bool AccountLocked { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string DomainControllerHint { get; set; }

        [DataMember]
        public bool Lock { get; set; }

        [DataMember]
        public ADIdentityState State { get; set; }

        [DataMember]
        public Guid? TenantId { get; set; }

        [DataMember( Order = 10)]
        public string DeviceManagementType { get; set; }

        [DataMember(Order = 11)]
        public string IdentityType { get; set; }

        [DataMember(Order = 12)]
        public Guid? VdaHostId { get; set; }

        [DataMember( Order = 13)]
        public bool WorkgroupMachine { get; set; }

        [DataMember(Order = 14)]
        public string TrustServiceInstanceId { get; set; }

        public Identity(Identity identity)
        {
            ADAccountName = identity.ADAccountName;
            ADAccountSid = identity.ADAccountSid;
            ADAccountGuid = identity.ADAccountGuid;
            Domain = identity.Domain;
            DomainControllerHint = identity.DomainControllerHint;
            Lock = identity.Lock;
            State = identity.State;
            VdaHostId = identity.VdaHostId;
            TrustServiceInstanceId = identity.TrustServiceInstanceId;
            WorkgroupMachine = identity.WorkgroupMachine;
            IdentityType = identity.IdentityType;
            DeviceManagementType = identity.DeviceManagementType;
        }

        public Identity() { }

        public override string ToString()
        {
            return ADAccountName;
        }
    }
}
