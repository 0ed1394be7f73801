namespace Obrotro.MachineCreation.Sdk
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ImageStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unsupported = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Current = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prepared = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageVersionSpecStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ImageVersionSpecStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unsupported = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageVersionStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ImageVersionStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unsupported = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Preparing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prepared = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 3,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ImportType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ImportType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPS = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="JobType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum JobType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllJobTypes = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewProvisioningScheme = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVirtualMachine = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PublishImage = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveVirtualMachine = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetVMPendingDiskRemoval = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisusedImageCleanUp = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMRecreation = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiskReplication = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiskUpload = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiskCopy = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetVMDisk = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveProvScheme = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewImageVersion = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetProvisioningSchemeImage = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveProvImageDefinition = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveVMDisk = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveProvImageVersion = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewSnapshot = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetSnapshot = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveSnapshot = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewProvImageVersionSpec = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveProvImageVersionSpec = 24,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="MachineCreationStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MachineCreationStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotUse = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobCreationFailed = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterVMImagePathResolutionFailed = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterVMImagePathMustSpecifyHostingUnitFolder = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNotFound = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNameAlreadyExists = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMDoesNotExist = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMAlreadyLocked = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMAlreadyUnlocked = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMDoesNotExistForProvisioningScheme = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMTagDoesNotMatch = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IllegalParameter = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveProvisioningSchemeDueToAssociatedVM = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVMImageHistoryToDeleteNotFound = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControllerAddressNotFound = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskActive = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseMissingCapabilities = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObjectsNotFound = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuplicateObjectExists = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObjectToUpdateDoesNotExist = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObjectToDeleteDoesNotExist = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForeignKeyObjectDoesNotExist = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConstraintViolated = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobNotFound = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkflowHostUnavailable = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidVMState = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsufficientResources = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorInMaintenanceMode = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkPathResolutionFailed = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkPathMustSpecifyHostingUnitFolder = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceOfferingPathResolutionFailed = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceOfferingPathMustSpecifyHostingUnitFolder = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityGroupPathResolutionFailed = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityGroupPathMustSpecifyHostingUnitFolder = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VhdParametersMustBeSupplied = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceDoesNotSupportResettingAdministratorPasswords = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitNotFound = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionNotFound = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnsupportedByServer = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVMImageHistoryEntryNotDeleted = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVMImageHistoryCannotBeUnpublished = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVMPreparedImageNotFound = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidWriteBackCacheMemorySupplied = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteBackCacheParametersMustBeSupplied = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceDoesNotSupportWriteBackCache = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceDoesNotSupportFullDiskClone = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullDiskCloneDoesNotSupportCleanOnBootVMs = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullDiskCloneDoesNotSupportPvdVMs = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TenancyTypeParameterConflict = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateSetProvisioningSchemeFailed = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateProvInventoryFailed = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidImportProvSchemeData = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfilePathResolutionFailed = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfilePathMustSpecifyHostingUnitFolder = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotUseWriteBackCacheWithCleanOnBootDisabled = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestProvVMUpdateNotSupported = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToCommunicateWithHypervisor = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidVirtualMachineName = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyAllWarningCurrentlySupported = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationValueAlreadyExists = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationNotValid = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationDoesNotExist = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationObrotroDefined = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetProvSchemeTagsFailed = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetProvVMTagsFailed = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotUsePurgeDBOnlyWithForgetVM = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotUseRunAsynchronouslyOrPurgeJobOnSuccess = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotLeaveNonPersistentVMsAtHypervisor = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPendingDiskToDelete = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiskIsInUse = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BackgroundTaskInProgress = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdatingExistingMachinesNotSupported = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSchedule = 120,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParametersInConflict = 121,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDefinitionNameAlreadyExists = 122,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDefinitionNotFound = 123,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageSchemeNameAlreadyExists = 124,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageSchemeNotFound = 125,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionNotFound = 126,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionNotReady = 127,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationDoesNotSupportProvisioningSchemeWithImageVersion = 128,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationDoesNotSupportProvisioningSchemeWithoutImageVersion = 129,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageSchemeDueToAssociatedImageVersion = 130,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionInPreparing = 131,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionDueToAssociatedProvisioningScheme = 132,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionDueToAssociatedVirtualMachine = 133,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteBackCacheParametersNotNeeded = 134,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotUsePurgeDBOnlyWithOldVersionOfCVAD = 135,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateNewProvImageSchemeFailed = 136,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterImageVMParametersMustBeSupplied = 137,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSSiteVDiskParametersMustBeSupplied = 138,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSMasterVmAndMachineProfileBothSupplied = 139,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PublishImageNotSupportedForPVSCatalog = 140,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CpuAndMemorySettingViaServiceOfferingOnly = 141,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceOfferingNotSupported = 142,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PersonalizingMachinesNotSupported = 143,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileNotSupported = 144,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddingMachineProfileNotSupported = 145,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovingMachineProfileNotSupported = 146,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoConfigurationParametersProvided = 147,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotPersonalizeCleanOnBootMachine = 148,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileIsNotPartOfImageSpecHostingUnit = 149,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkPathIsNotPartOfImageSpecHostingUnit = 150,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceOfferingIsNotPartOfImageSpecHostingUnit = 151,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileNotSupportedByHypervisor = 152,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileUpdateNotSupported = 153,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncorrectTenancyType = 154,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidMachineProfileMetadata = 155,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DetectOrphanedResourceOnHypervisorFailed = 156,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNotReady = 157,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineCreationServiceDoesNotSupportForceCreateProvScheme = 158,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotChangeProvSchemeWithVersion = 159,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVersionNotFound = 160,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVersionMaximumExceeded = 161,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeVersionRemovalConflict = 162,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotRemoveCurrentProvisioningSchemeVersion = 163,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidProvisioningSchemeVersionMaximum = 164,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SnapshotDoesNotExist = 165,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SnapshotManagementNotSupported = 166,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoErrorFoundInTestProvSetProvScheme = 167,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageDefinitionWithImageVersions = 168,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionWithImageVersionSpecs = 169,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionSpecNotFound = 170,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterImageVersionSpecInImageVersionAlreadyExists = 171,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionSpecInImageVersionAlreadyExists = 172,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DecoupledImagePreparingNotSupported = 173,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvSchemeImageVersionSpecHistoryNotFound = 174,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableRemoveCurrentProvSchemeImageVersionSpecHistory = 175,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionSpecMachineProfileUpdateNotSupported = 176,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitIsNotBoundToImageDefinition = 177,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationDoesNotSupportProvisioningSchemeWithImageVersionSpec = 178,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationDoesNotSupportProvisioningSchemeWithoutImageVersionSpec = 179,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileSupportOfProvSchemeConflictWithImageVersionSpec = 180,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatingPVSCatalogFromImageVersionSpecNotSupported = 181,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidWarningId = 182,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="NewProvisioningSchemeState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum NewProvisioningSchemeState
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitNotFound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualMachineSnapshotNotFound = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocatingResources = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsolidatingMasterImage = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatePVSMasterImage = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplicatingConsolidatedImageToAllStorage = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StoringProvisioningScheme = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeAlreadyExists = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdentityPoolNotFound = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterVMImageIsNotPartOfProvisioningSchemeHostingUnit = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterVmImageIsNotASnapshot = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNotFound = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskAlreadyRunningForProvisioningScheme = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidMasterVMConfiguration = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidMasterVMState = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsufficientResources = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiskConsolidationFailed = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StorageNotFound = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorInMaintenanceMode = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationError = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvdRequestedWhenNoStorageDefined = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAvailableStorage = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToCreateImagePreparationVm = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToDeleteImagePreparationVm = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToDetachImagePreparationVmDisks = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToStartImagePreparationVm = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToReadDiskFromPreparationVm = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationInitialization = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationInitialPhase = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationCreatingPvdInventory = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationFinalization = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationFinalizationFailedCompletely = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationFinalizationFailed = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOSRearmCountExceeded = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOSRearmFailed = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOfficeRearmCountExceeded = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagePreparationOfficeRearmFailed = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToUploadImagePreparationPhase2Disk = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToFinalizeImagePreparation = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MappedNetworkIsNotANetwork = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkIdDoesNotMatchHypervisor = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkNotPermitted = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkNotFound = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvdToolsNotPresent = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AWSNoDefaultVPC = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDiskContentTransferService = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TempStorageRequestedWhenNoStorageDefined = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvdAndTempStorageCannotBeSpecifiedTogether = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteBackCacheDriverIssue = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToReadMasterImageMetadata = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToGetGpuId = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestedFeatureNotEnabled = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileNotSupported = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToReadMachineProfile = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToRemoveVMIdentifier = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToUnregisterMasterImageFromMdm = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedToLeaveMasterImageFromAzureAD = 59,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionAlreadyExists = 60,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionNotFound = 61,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterVMImageIsNotPartOfImageDefinitionHostingUnit = 62,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PageFileSettingsDoNotMatchImageVersion = 63,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeHasNoMachineProfile = 64,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningSchemeNotCreatedByImageVersion = 65,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StoringImageVersion = 66,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteBackCacheSettingsDoNotMatchImageVersion = 67,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorDoesNotSupportPVS = 68,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSRequiresWBC = 69,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSSiteNotFound = 70,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSVDiskNotFound = 71,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVSDuplicateCollectionName = 72,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 73,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDefinitionIsStillUsedByProvScheme = 74,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDefinitionIsStillUsedByVirtualMachine = 75,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionIsStillUsedByProvScheme = 76,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDefinitionNotFound = 77,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseError = 78,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovingImageVersion = 79,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovingImageDefinition = 80,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionDueToAssociatedProvisioningScheme = 81,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionDueToAssociatedVirtualMachine = 82,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorUnReachable = 83,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileSupportOfProvSchemeConflictWithImageVersion = 84,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreparingMasterImage = 85,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OsTypeNotExpected = 86,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCustomProperties = 87,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidationFailure = 88,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectedMachineAgentNotFound = 89,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileHasMoreThanTwoDisks = 90,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovingImageVersionSpec = 91,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionSpecDueToAssociatedImageVersionSpec = 92,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionSpecDueToAssociatedProvisioningScheme = 93,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionSpecDueToJobIsInProgress = 94,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnableToRemoveImageVersionSpecDueToAssociatedVirtualMachine = 95,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageVersionSpecNotFound = 96,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VDASessionSupportNotExpected = 97,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineProfileSupportOfProvSchemeConflictWithImageVersionSpec = 98,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WindowsVDAImageNotExptected = 99,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OsType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OsType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Windows = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Linux = 1,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PreparationType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PreparationType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mcs = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pvs = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 3,
    }
}
