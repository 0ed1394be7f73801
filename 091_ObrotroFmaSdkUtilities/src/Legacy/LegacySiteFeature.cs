/*
 * Lists legacy site features as an enum whose members carry attributes from the imported
 * ProductInfo namespace. OnPremFeature pairs a string argument with one or more product constants,
 * and CloudFeature takes a single product constant. The enum has no logic of its own. Attributes
 * are metadata, so they matter only where something reads them through reflection. All meaning
 * here lives in the attribute arguments and in the members' implicit integer values.
 */
using Obrotro.Fma.Sdk.Utilities.ProductInfo;

namespace Obrotro.Fma.Sdk.Utilities.Legacy
{
    /// <summary>
    /// Marking the whole enum obsolete makes the compiler warn at every reference to the enum or
    /// its members. The declarations and their attributes still compile and can still be read
    /// through reflection.
    /// </summary>
    [System.Obsolete("Legacy features shouldn't be referenced in code")]
    public enum LegacySiteFeature
    {
        /// <summary>
        /// No values are assigned, so members take int values from 0 in declaration order: AppDisk
        /// is 0, and VdiHalfHourGranularity, the 44th member, is 43. Members are sorted
        /// case-insensitively by name. Inserting a member in sorted position, or removing one,
        /// shifts the value of every later member and changes what any stored or transmitted number
        /// refers to.
        /// </summary>
        [OnPremFeature("7.11", XDT.V7_9)]
        [OnPremFeature("7.11", MPS.V7_9)]
        AppDisk,

        /// <summary>
        /// Two OnPremFeature attributes on one member compile only because the attribute type
        /// permits multiple uses. Here both carry the same string and differ only in whether they
        /// name an XDT or an MPS constant.
        /// </summary>
        [OnPremFeature("7.11", XDT.V7_9)]
        [OnPremFeature("7.11", MPS.V7_9)]
        AppDisksOnSCVMM,

        [OnPremFeature("7.11", XDT.V1811)]
        [OnPremFeature("7.11", MPS.V1811)]
        AppDNA,

        /// <summary>
        /// ApplicationGroupFolders has no attribute, so a reflection lookup finds neither
        /// OnPremFeature nor CloudFeature on it. The same holds for AzureProxyDiskOperations,
        /// CatalogFolders and DesktopGroupFolders.
        /// </summary>
        ApplicationGroupFolders,

        /// <summary>
        /// Cloud-tagged members carry four CloudFeature attributes, one each for CVADS, VADS, VAS
        /// and VDS, and here each names the V7_9 member of its type. This member also has the usual
        /// XDT and MPS OnPremFeature pair.
        /// </summary>
        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.36", XDT.V7_9)]
        [OnPremFeature("7.36", MPS.V7_9)]
        AppProtectionContextualAccess,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.15", XDT.V7_9)]
        [OnPremFeature("7.15", MPS.V7_9)]
        AppVSingleAdminShortcutEnumeration,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.25", XDT.V7_9)]
        [OnPremFeature("7.25", MPS.V7_9)]
        AwsCaptureInstanceProperties,

        /// <summary>
        /// AzureClassicPlugin is the only member whose OnPremFeature attributes use two different
        /// strings: "7.7" goes with V1811 and V1902, and "7.22" with the rest. The MPS side lists
        /// fewer constants than the XDT side, so V1909, V1912 and V2003 appear only under XDT.
        /// </summary>
        [OnPremFeature("7.7", XDT.V1811, XDT.V1902)]
        [OnPremFeature("7.22", XDT.V1909, XDT.V1906, XDT.V1912, XDT.V2003)]
        [OnPremFeature("7.7", MPS.V1811, MPS.V1902)]
        [OnPremFeature("7.22", MPS.V1906)]
        AzureClassicPlugin,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureCustomPropertiesCaseInsensitive,

        [OnPremFeature("7.30", XDT.V7_9)]
        [OnPremFeature("7.30", MPS.V7_9)]
        AzureDisableTableStorage,

        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureEnableDiskTypeSelection,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureEnableIdentityDiskStorageType,

        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureEnablePersistVMWithMCSIO,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureEphemeralOsDiskTempDisk,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureImportJsonVMTemplate,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.15", XDT.V7_9)]
        [OnPremFeature("7.15", MPS.V7_9)]
        AzureManagedDisks,

        AzureProxyDiskOperations,

        [OnPremFeature("7.36", XDT.V7_9)]
        [OnPremFeature("7.36", MPS.V7_9)]
        AzureStorageTypeAtShutdown,

        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        AzureTempDiskAsWriteBackCacheDisk,

        [OnPremFeature("7.26", XDT.V7_9)]
        [OnPremFeature("7.26", MPS.V7_9)]
        AzureThrottlingDisabled,

        [OnPremFeature("7.41", XDT.V7_9)]
        [OnPremFeature("7.41", MPS.V7_9)]
        AzureUseExtendedMachineProfileParameters,

        CatalogFolders,

        [OnPremFeature("7.23", XDT.V7_9)]
        [OnPremFeature("7.23", MPS.V7_9)]
        CatalogTags,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.15", XDT.V7_9)]
        [OnPremFeature("7.15", MPS.V7_9)]
        CustomAzureResourceGroups,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.11", XDT.V7_9)]
        [OnPremFeature("7.11", MPS.V7_9)]
        DedicatedFullDiskClone,

        DesktopGroupFolders,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.8", XDT.V7_9)]
        [OnPremFeature("7.8", MPS.V7_9)]
        LicenseConcurrency,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        MCSAWSDirectStorageDownload,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        MCSAWSDirectStorageUpload,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.40", XDT.V7_9)]
        [OnPremFeature("7.40", MPS.V7_9)]
        MCSAWSMachineProfile,

        /// <summary>
        /// MCSAzureDedicatedHosts is the only member whose CloudFeature attributes name V7_16
        /// rather than V7_9. Its OnPremFeature attributes still name V7_9.
        /// </summary>
        [CloudFeature(CVADS.V7_16)]
        [CloudFeature(VADS.V7_16)]
        [CloudFeature(VAS.V7_16)]
        [CloudFeature(VDS.V7_16)]
        [OnPremFeature("7.28", XDT.V7_9)]
        [OnPremFeature("7.28", MPS.V7_9)]
        MCSAzureDedicatedHosts,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        MCSBatchPowerActions,

        [OnPremFeature("7.38", XDT.V7_9)]
        [OnPremFeature("7.38", MPS.V7_9)]
        McsHybridAadJoinSupport,

        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        MCSMasterImageNote,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.33", XDT.V7_9)]
        [OnPremFeature("7.33", MPS.V7_9)]
        MCSParallelizeBatchPowerActions,

        /// <summary>
        /// This member uses the OnPremFeature form with no string argument, naming XDT.V7_16, while
        /// its MPS attribute keeps the string form. No other member uses the form without a string.
        /// </summary>
        [OnPremFeature(XDT.V7_16)]
        [OnPremFeature("7.17", MPS.V7_9)]
        McsPushImageInformationToBroker,

        [OnPremFeature("7.40", XDT.V7_9)]
        [OnPremFeature("7.40", MPS.V7_9)]
        McsRemovePendingDiskSupport,

        [OnPremFeature("7.40", XDT.V7_9)]
        [OnPremFeature("7.40", MPS.V7_9)]
        McsRemoveVmTask,

        [OnPremFeature("7.30", XDT.V7_9)]
        [OnPremFeature("7.30", MPS.V7_9)]
        RandomRemotePCCatalogs,

        /// <summary>
        /// RemoveProvSchemeAsLongRunningTask is the only member with CloudFeature attributes but no
        /// OnPremFeature attribute, so an on-premises attribute lookup finds nothing for it.
        /// </summary>
        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        RemoveProvSchemeAsLongRunningTask,

        [OnPremFeature("7.29", XDT.V7_9)]
        [OnPremFeature("7.29", MPS.V7_9)]
        ScheduledNaturalReboot,

        [CloudFeature(CVADS.V7_9)]
        [CloudFeature(VADS.V7_9)]
        [CloudFeature(VAS.V7_9)]
        [CloudFeature(VDS.V7_9)]
        [OnPremFeature("7.8", XDT.V7_9)]
        [OnPremFeature("7.8", MPS.V7_9)]
        StorageOptimization,

        [OnPremFeature("7.34", XDT.V7_9)]
        [OnPremFeature("7.34", MPS.V7_9)]
        UpdateImagePageFileSetting,

        /// <summary>
        /// Appending a new member after this one leaves every existing integer value unchanged,
        /// unlike inserting it in sorted position further up.
        /// </summary>
        [OnPremFeature("7.23", XDT.V7_9)]
        [OnPremFeature("7.23", MPS.V7_9)]
        VdiHalfHourGranularity
    }
}
