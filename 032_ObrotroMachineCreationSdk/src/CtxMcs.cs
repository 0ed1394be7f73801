namespace Obrotro.MachineCreation.Sdk
{

    /// <summary>
    /// Hardcoded constants
    /// </summary>
    internal static class Standard
    {
        public const string Prefix = "Prov";
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VMStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public enum VMStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotStarted = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatingVM = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningWithDisks = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToLocateHostingUnit = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToCreateVM = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLocatingDiskImage = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToProvisionWithDisks = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToStopVM = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovingDisks = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRemoveDisks = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualMachineIsLocked = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToDeleteVM = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMDoesNotExist = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountNotTainted = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsufficientResources = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityNotFound = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityNotFoundInPool = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityStateInvalid = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityLockFailed = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorInMaintenanceMode = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidHypervisorCredentials = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RateLimitExceed = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToResetVMDisk = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRemoveVMIdentifier = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveVMInvalidCredential = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveVMSslCertificateAuthenticationFailure = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveVMNotAuthorizedOperation = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveVMHypervisorUnreachable = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToMoveVMDisk = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRemoveVMDueToSnapshotExisting = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PluginReportErrorStatusForCreateVM = 31,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StorageStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel"
)]
    public enum StorageStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionVMState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions"
)]
    public enum ProvisionVMState
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocatingResources = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitNotFound = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNotFound = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Provisioning = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityPoolNotFound = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskAlreadyRunningForProvisioningScheme = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finalizing = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishedWithErrors = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Removing = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningServiceUnavailable = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorInMaintenanceMode = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TeriminatedForgetVMOperation = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredential = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SslCertificateAuthenticationFailure = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorizedOperation = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorUnReachable = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeIsCleanOnBoot = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAvailableStorage = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAvailableNetwork = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSecurityGroup = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidServiceOffering = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MappedNetworkIsNotANetwork = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkIdDoesNotMatchHypervisor = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkNotPermitted = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkNotFound = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RateLimitExceed = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResettingDisks = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineAlreadyExist = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseError = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveProvisioningSchemeDueToAssociatedVM = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedPostProvSchemeRemoval = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeUsingAzureUnmanagedDisk = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRetrieveMacAddress = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedInitPVSWBC = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveVMDisk = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionNotFound = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SnapshotNameNotUnique = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRemoveProvSchemeDueToSnapshotExisting = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidationFailure = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionSpecNotFound = 43,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvTaskStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel"
)]
    public enum ProvTaskStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspended = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Terminated = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvSchemeWarningType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions"
)]
    public enum ProvSchemeWarningType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOSRearmCountExceeded = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOSRearmFailed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOfficeRearmCountExceeded = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOfficeRearmFailed = 3,
    }
}
