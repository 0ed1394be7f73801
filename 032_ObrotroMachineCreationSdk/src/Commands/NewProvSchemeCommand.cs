/*
 * Implements a PowerShell cmdlet that checks its arguments, resolves inventory paths and then asks
 * the machine creation service proxy to start a job that creates a provisioning scheme, returning
 * a status record together with the job id. CreateJob first runs ValidateProvidedParameters, which
 * also rewrites TenancyType, MachineProfile and DedicatedTenancy, so it must run before any of
 * those values are sent. CreateJob then resolves the master image, network, service offering and
 * security group paths and reads the service's capability list. The capability list decides
 * between the parameterized call, made through SetProvisioningSchemeFeatureParameters, and a
 * positional call. Write-back cache settings come from dynamic parameters, which
 * GetDynamicParameters builds from the WriteBackCacheParameters template and caches in
 * dynamicParameters.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.MachineCreation.Sdk.Commands;
using Obrotro.MachineCreation.Sdk.Utilities;
using PluginUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Four parameter sets exist: ByName and ByUid use a master image VM, while the two image
    /// version spec sets take ImageVersionSpecUid and never read MasterImageVM; hosting unit and
    /// identity pool are given by name or by Guid to match the set.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "ProvScheme")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    [DynamicParameters(typeof(NewProvSchemeCommand.WriteBackCacheParameters), UsageDescription = "UseWriteBackCache")]
    public class NewProvSchemeCommand : ImageReplicationJobCmdlet, IDynamicParameters
    {
        #region Constants for ParameterSetName
        /// <summary>
        /// Together with the constant below, this set name is what IsImageDecoupledProvScheme tests
        /// for, so renaming either constant changes which sets skip the master image checks.
        /// </summary>
        private const string ParameterSetByImageVersionSpecUidAndHostingUnitUid = "ByImageVersionSpecUidAndHostingUnitUid";
        private const string ParameterSetByImageVersionSpecUidAndHostingUnitName = "ByImageVersionSpecUidAndHostingUnitName";
        #endregion Constants for ParameterSetName

        /// <summary>
        /// Starts false and is set to true only in ValidateProvidedParameters, when a TenancyType
        /// other than Shared is given; it is sent only on the parameterized call.
        /// </summary>
        private bool DedicatedTenancy;

        #region Parameters

        [Parameter(ParameterSetName = "ByName", Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitUid, Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitName, Mandatory = true, Position = 1)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string ProvisioningSchemeName { get; set; }


        [Parameter(ParameterSetName = "ByName", Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string MasterImageVM { get; set; }

        /// <summary>
        /// Bound only in the two image version spec sets; a non-null value in a PVS scheme is
        /// rejected during validation.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitUid, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitName, Mandatory = true)]
        [StringToGuidConverter]
        public Guid? ImageVersionSpecUid { get; set; }

        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitName, Mandatory = true)]
        public string HostingUnitName { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitUid, Mandatory = true)]
        [StringToGuidConverter]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// When the parameter is not given this stays 0, and 0 is passed to the service unchanged.
        /// </summary>
        [ValidateRange(1, int.MaxValue)]
        [Parameter(Mandatory = false)]
        public int VMCpuCount { get; set; }

        /// <summary>
        /// A value of 0, meaning not given, also turns off the check that the write-back cache
        /// memory size is smaller than the VM memory.
        /// </summary>
        [ValidateRange(1, int.MaxValue)]
        [Parameter(Mandatory = false)]
        public int VMMemoryMB { get; set; }

        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitName, Mandatory = true)]
        public string IdentityPoolName { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitUid, Mandatory = true)]
        [StringToGuidConverter]
        public Guid IdentityPoolUid { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter CleanOnBoot { get; set; }

        /// <summary>
        /// Setting this switch is what makes GetDynamicParameters offer the WriteBackCacheDiskSize,
        /// WriteBackCacheMemorySize and WriteBackCacheDriveLetter parameters.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "ByName")]
        [Parameter(Mandatory = false, ParameterSetName = "ByUid")]
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitName)]
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetByImageVersionSpecUidAndHostingUnitUid)]
        public SwitchParameter UseWriteBackCache { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] Scope { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "ByName")]
        [Parameter(Mandatory = false, ParameterSetName = "ByUid")]
        public SwitchParameter NoImagePreparation { get; set; }

        [Parameter]
        [ValidateNotNull]
        public Hashtable NetworkMapping { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        [ValidateNameCharacters("\\/;:#.*?=<>|[]()\"'")]
        public Hashtable Metadata { get; set; }

        [Parameter]
        [ValidateNotNull]
        public string ServiceOffering { get; set; }

        [Parameter]
        [ValidateNotNull]
        public string[] SecurityGroup { get; set; }

        /// <summary>
        /// Validation sets this to Shared when neither it nor MachineProfile is given, and any
        /// non-Shared value also sets DedicatedTenancy.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateSet("Shared", "Instance", "Host")]
        public string TenancyType { get; set; }

        /// <summary>
        /// Validation replaces the value given with the resolved path, and that path is what the
        /// service receives.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string MachineProfile { get; set; }

        [Parameter(Mandatory = false)]
        public string CustomProperties { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter ResetAdministratorPasswords { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "ByName")]
        [Parameter(Mandatory = false, ParameterSetName = "ByUid")]
        public string FunctionalLevel { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter UseFullDiskCloneProvisioning { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter Validate { get; set; }

        [Parameter(Mandatory = false)]
        public string MasterImageNote { get; set; }

        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        /// <summary>
        /// Stays 0 when not supplied; it is sent only on the parameterized path.
        /// </summary>
        [Parameter(Mandatory = false)]
        public int InitialBatchSizeHint { get; set; }

        /// <summary>
        /// For a PVS scheme this and PVSvDisk must both be supplied, or validation fails before any
        /// path is resolved.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? PVSSite { get; set; }

        [Parameter(Mandatory = false)]
        public Guid? PVSvDisk { get; set; }

        /// <summary>
        /// Sent to the service as the enum's name through ToString; validation branches on the MCS
        /// and PVS values.
        /// </summary>
        [Parameter]
        public ProvisioningSchemeType ProvisioningSchemeType { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter ForceCreate { get; set; }
        #endregion

        #region IDynamicParameters Members

        /// <summary>
        /// Returns a fresh dictionary on each call but fills it with cached RuntimeDefinedParameter
        /// objects, so a later call returns the same objects whose Value PowerShell has bound.
        /// </summary>
        public object GetDynamicParameters()
        {
            // The cache field doubles as the lock object, which keeps the check-then-insert in
            // AddRuntimeParameters from running twice at once.
            lock (dynamicParameters)
            {
                RuntimeDefinedParameterDictionary runtimeParams = new RuntimeDefinedParameterDictionary();

                // With the switch absent the dictionary stays empty, so no write-back cache
                // parameters exist and their lookups later fall back to defaults.
                if (UseWriteBackCache)
                {
                    AddRuntimeParameters(runtimeParams, typeof(WriteBackCacheParameters));
                }

                return runtimeParams;
            }
        }
        #endregion

        /// <summary>
        /// True only for the two image version spec parameter sets, where the image comes from
        /// ImageVersionSpecUid and no master image path is resolved.
        /// </summary>
        private bool IsImageDecoupledProvScheme()
        {
            return ParameterSetName == ParameterSetByImageVersionSpecUidAndHostingUnitUid || ParameterSetName == ParameterSetByImageVersionSpecUidAndHostingUnitName;
        }

        /// <summary>
        /// Every early return carries Guid.Empty as the job id; a real id comes back only from one
        /// of the two proxy calls.
        /// </summary>
        protected override (ReturnRecord, Guid) CreateJob()
        {
            Guid jobId = Guid.Empty;

            // The dynamic parameter dictionary is fetched here so validation can read the bound
            // write-back cache values; validation must also run first because it rewrites fields
            // used below.
            ReturnRecord initialStatus = ValidateProvidedParameters(GetDynamicParameters() as RuntimeDefinedParameterDictionary);
            if (!initialStatus.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                return (initialStatus, jobId);
            }

            string masterImageVMHostingUnitName = null;
            string masterImageVMPath = null;
            // In image version spec sets, and when MasterImageVM is empty, both master image
            // variables stay null and are sent as null.
            if (!IsImageDecoupledProvScheme())
            {
                if (!string.IsNullOrEmpty(this.MasterImageVM))
                {
                    // Splits the inventory path into its hosting unit name and item path; a failed
                    // resolution skips the whole block below and reaches the final return with
                    // this status.
                    initialStatus = CmdletSupport.GetPathStatus(this, VerboseWriter, MasterImageVM, MachineCreationStatus.MasterVMImagePathResolutionFailed, MachineCreationStatus.MasterVMImagePathMustSpecifyHostingUnitFolder, out masterImageVMHostingUnitName, out masterImageVMPath);
                }
            }

            // Stays an empty string when no service offering is given, and that is what the
            // service receives.
            string serviceOfferingPath = string.Empty;

            if (initialStatus.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                NetworkMap[] networkMaps;
                // Turns the NetworkMapping hashtable into NetworkMap entries; any failure ends the
                // command before the service is contacted.
                initialStatus = CmdletSupport.ResolveRequestedNetworkConnections(NetworkMapping, VerboseWriter, this, out networkMaps);

                if (!initialStatus.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
                {
                    return (initialStatus, jobId);
                }

                if (!string.IsNullOrEmpty(ServiceOffering))
                {
                    string serviceOfferingHostingUnitName;
                    // Only the resolved path is kept; the hosting unit name produced here is not
                    // used.
                    initialStatus = CmdletSupport.GetPathStatus(this, VerboseWriter, ServiceOffering, MachineCreationStatus.ServiceOfferingPathResolutionFailed, MachineCreationStatus.ServiceOfferingPathMustSpecifyHostingUnitFolder, out serviceOfferingHostingUnitName, out serviceOfferingPath);

                    if (!initialStatus.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
                    {
                        return (initialStatus, jobId);
                    }
                }

                List<string> securityGroups = new List<string>();
                // Each security group is resolved in order and the first failure returns at once,
                // so no partial list is ever sent.
                if (SecurityGroup != null && SecurityGroup.Any())
                {
                    foreach (string securityGroup in SecurityGroup)
                    {
                        string securityGroupHostingUnitName;
                        string securityGroupPath;

                        initialStatus = CmdletSupport.GetPathStatus(this, VerboseWriter, securityGroup,
                            MachineCreationStatus.SecurityGroupPathResolutionFailed,
                            MachineCreationStatus.SecurityGroupPathMustSpecifyHostingUnitFolder,
                            out securityGroupHostingUnitName, out securityGroupPath);

                        if (!initialStatus.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
                        {
                            return (initialStatus, jobId);
                        }

                        securityGroups.Add(securityGroupPath);
                    }
                }
                // A null Metadata becomes an empty dictionary, since an empty Hashtable yields no
                // keys and Metadata is never indexed; keys and values are turned into strings, so
                // keys whose string forms match, such as 1 and "1", make ToDictionary throw.
                Dictionary<string, string> metadata = (Metadata ?? new Hashtable()).Keys
                            .Cast<object>()
                            .ToDictionary(x => x.ToString(), x => Metadata[x].ToString());

                string[] capabilities;
                // A failed capability query ends the command with that status and an empty job id.
                initialStatus = this.Proxy.GetServiceAddedCapability(out capabilities);
                if (initialStatus.Matches(ReturnCode.Success))
                {
                    // The capability string chooses the call shape: services that report
                    // ParameterizedNewScheme get a parameter object, and all other services get
                    // the positional call below.
                    if (capabilities.Contains("ParameterizedNewScheme"))
                    {
                        if (ForceCreate.IsPresent)
                        {
                            // IsPresent together with ToBool means -ForceCreate:$false skips this
                            // check, while -ForceCreate on a service lacking
                            // CreateProvSchemeOnFailure fails here.
                            if (ForceCreate.ToBool() && !capabilities.Contains("CreateProvSchemeOnFailure"))
                            {
                                return (ReturnRecord.CreateRecord(MachineCreationStatus.MachineCreationServiceDoesNotSupportForceCreateProvScheme), jobId);
                            }
                        }
                        // Gathers every setting, including the resolved paths, the tenancy values
                        // set during validation and the current thread's culture name.
                        NewProvisioningSchemeParameters newProvisioningSchemeParameters = new NewProvisioningSchemeParameters
                        {
                            Name = this.ProvisioningSchemeName,
                            CpuCount = this.VMCpuCount,
                            MemoryMB = this.VMMemoryMB,
                            MasterImageHostingUnitName = masterImageVMHostingUnitName,
                            MasterImage = masterImageVMPath,
                            ImageVersionSpecUid = this.ImageVersionSpecUid,
                            IdentityPoolName = this.IdentityPoolName,
                            IdentityPoolUid = this.IdentityPoolUid,
                            HostingUnitName = this.HostingUnitName,
                            HostingUnitUid = this.HostingUnitUid,
                            CleanOnBoot = this.CleanOnBoot,
                            NoImagePreparation = NoImagePreparation.IsPresent,
                            Scope = Scope,
                            NetworkMaps = networkMaps,
                            Metadata = metadata,
                            ServiceOffering = serviceOfferingPath,
                            SecurityGroups = securityGroups.ToArray(),
                            DedicatedTenancy = this.DedicatedTenancy,
                            TenancyType = this.TenancyType,
                            MachineProfile = this.MachineProfile,
                            FunctionalLevel = this.FunctionalLevel,
                            CustomProperties = this.CustomProperties,
                            MasterImageNote = this.MasterImageNote,
                            InitialBatchSizeHint = this.InitialBatchSizeHint,
                            ProvisioningSchemeType = this.ProvisioningSchemeType.ToString(),
                            Validate = this.Validate,
                            CultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name,
                            PVSSite = this.PVSSite,
                            PVSVDisk = this.PVSvDisk,
                            ForceCreate = this.ForceCreate
                        };

                        // Calls GetDynamicParameters again; because the cached parameter objects
                        // are reused, the returned dictionary holds the values PowerShell bound to
                        // the write-back cache parameters.
                        return SetProvisioningSchemeFeatureParameters(
                            newProvisioningSchemeParameters, GetDynamicParameters() as RuntimeDefinedParameterDictionary, capabilities, jobId);
                    }
                    else
                    {
                        // This call passes only the name, sizes, master image, identity pool,
                        // hosting unit, clean-on-boot, image preparation, scope, network and
                        // metadata values; the remaining settings are not sent on this path.
                        initialStatus = Proxy.NewProvisioningScheme(
                        out jobId,
                        this.ProvisioningSchemeName,
                        this.VMCpuCount,
                        this.VMMemoryMB,
                        masterImageVMHostingUnitName,
                        masterImageVMPath,
                        this.IdentityPoolName,
                        this.IdentityPoolUid,
                        this.HostingUnitName,
                        this.HostingUnitUid,
                        this.CleanOnBoot,
                        NoImagePreparation.IsPresent,
                        Scope,
                        networkMaps,
                        metadata,
                        this.LoggingId);
                    }
                }
                else
                {
                    return (initialStatus, jobId);
                }
            }
            // Reached after the positional call, or when master image resolution failed, in which
            // case jobId is still empty.
            return (initialStatus, jobId);
        }

        /// <summary>
        /// Checks the optional features in a fixed order (password reset, then write-back cache,
        /// then full disk clone), returns on the first conflict or missing capability, and
        /// otherwise adds each enabled feature to the parameter object before the parameterized
        /// call.
        /// </summary>
        private (ReturnRecord, Guid) SetProvisioningSchemeFeatureParameters(
            NewProvisioningSchemeParameters newProvisioningSchemeParameters, RuntimeDefinedParameterDictionary dynParams, string[] capabilities, Guid jobId)
        {
            if (newProvisioningSchemeParameters == null)
            {
                throw new ArgumentNullException(nameof(newProvisioningSchemeParameters));
            }

            if (capabilities == null)
            {
                throw new ArgumentNullException(nameof(capabilities));
            }

            // Without the switch the property is left unset, so services lacking the capability
            // are not affected.
            if (this.ResetAdministratorPasswords)
            {
                if (capabilities.Contains("ResetAdministratorPasswords"))
                {
                    newProvisioningSchemeParameters.ResetAdministratorPasswords = this.ResetAdministratorPasswords;
                }
                else
                {
                    return (ReturnRecord.CreateRecord(MachineCreationStatus.ServiceDoesNotSupportResettingAdministratorPasswords), jobId);
                }
            }
            
            if (UseWriteBackCache)
            {
                // Write-back cache requires CleanOnBoot, so this check comes before the capability
                // check and can fail even on a service that supports the feature.
                if (!CleanOnBoot)
                {
                    return (ReturnRecord.CreateRecord(MachineCreationStatus.CannotUseWriteBackCacheWithCleanOnBootDisabled), jobId);
                }

                if (capabilities.Contains("WriteBackCache"))
                {
                    // if the parameter was not supplied, its Value is null, use default value "0"
                    var diskSize = (int?)dynParams?[nameof(WriteBackCacheParameters.WriteBackCacheDiskSize)].Value ?? 0;
                    // Because UseWriteBackCache is set here, the dictionary from
                    // GetDynamicParameters holds all three keys, so the indexer finds them and
                    // only an unbound Value falls back to the default.
                    var memorySize = (int?)dynParams?[nameof(WriteBackCacheParameters.WriteBackCacheMemorySize)].Value ?? 0;
                    // An unbound drive letter is sent as the null character, a value the drive
                    // letter pattern also admits.
                    var driveLetter = (char?)dynParams?[nameof(WriteBackCacheParameters.WriteBackCacheDriveLetter)].Value ?? '\0';

                    newProvisioningSchemeParameters.WriteBackCacheDiskSize = diskSize;
                    newProvisioningSchemeParameters.WriteBackCacheMemorySize = memorySize;
                    newProvisioningSchemeParameters.WriteBackCacheDriveLetter = driveLetter;
                }
                else
                {
                    return (ReturnRecord.CreateRecord(MachineCreationStatus.ServiceDoesNotSupportWriteBackCache), jobId);
                }
            }

            // Because write-back cache needs CleanOnBoot, combining it with full disk clone on a
            // service that reports FullDiskClone always fails at the check below.
            if (this.UseFullDiskCloneProvisioning)
            {
                if (capabilities.Contains("FullDiskClone"))
                {
                    if (this.CleanOnBoot)
                    {
                        return (ReturnRecord.CreateRecord(MachineCreationStatus.FullDiskCloneDoesNotSupportCleanOnBootVMs), jobId);
                    }
                    else
                    {
                        newProvisioningSchemeParameters.UseFullDiskCloneProvisioning = this.UseFullDiskCloneProvisioning;
                    }
                }
                else
                {
                    return (ReturnRecord.CreateRecord(MachineCreationStatus.ServiceDoesNotSupportFullDiskClone), jobId);
                }
            }

            // The proxy fills jobId through the out argument, and the tuple returns it alongside
            // the service's status.
            return (this.Proxy.NewProvisioningSchemeParameterized(
                out jobId,
                newProvisioningSchemeParameters,
                this.LoggingId), jobId);
        }

        /// <summary>
        /// Keyed by property name, this cache keeps one RuntimeDefinedParameter per write-back
        /// cache property for the cmdlet's lifetime and is also the lock for GetDynamicParameters.
        /// </summary>
        private readonly RuntimeDefinedParameterDictionary dynamicParameters = new RuntimeDefinedParameterDictionary();
        /// <summary>
        /// Serves as a template: AddRuntimeParameters reflects over its properties and copies their
        /// attributes onto runtime parameters, and the DynamicParameters attribute on the class
        /// refers to it.
        /// </summary>
        public class WriteBackCacheParameters
        {
            /// <summary>
            /// The range admits 0, but validation later requires a disk size greater than 0
            /// whenever UseWriteBackCache is set.
            /// </summary>
            [Parameter(Mandatory = false)]
            [ValidateRange(0, int.MaxValue)]
            public int WriteBackCacheDiskSize { get; set; }

            [Parameter(Mandatory = false)]
            [ValidateRange(0, int.MaxValue)]
            public int WriteBackCacheMemorySize { get; set; }

            /// <summary>
            /// The pattern's character class admits the null character or a letter from E to Z in
            /// either case.
            /// </summary>
            [Parameter(Mandatory = false)]
            [ValidatePattern("[\0e-zE-Z]")]
            public char WriteBackCacheDriveLetter { get; set; }
        }

        /// <summary>
        /// Returns the first failing check as a status record and Success otherwise; along the way
        /// it sets DedicatedTenancy, may default TenancyType and replaces MachineProfile with its
        /// resolved path.
        /// </summary>
        private ReturnRecord ValidateProvidedParameters(RuntimeDefinedParameterDictionary dynParams)
        {
            //  If the tenancy type is given and is not shared then set dedicated tenancy to true.
            //  If neither tenancy type nor machine profile is given then set tenancy type to shared
            //  because client cannot send null to older services
            if (!String.IsNullOrEmpty(TenancyType))
            {
                // The comparison ignores case, so Instance or Host, in any case, sets
                // DedicatedTenancy; Shared leaves it false.
                if (String.Compare(this.TenancyType, "Shared", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    DedicatedTenancy = true;
                }
            }
            else if (String.IsNullOrEmpty(MachineProfile))
            {
                TenancyType = "Shared";
            }

            // Only MCS schemes in the ByName and ByUid sets need MasterImageVM; image version spec
            // sets take their image from ImageVersionSpecUid instead.
            if ((MachineCreation.Sdk.ProvisioningSchemeType.MCS == ProvisioningSchemeType) && !IsImageDecoupledProvScheme() && string.IsNullOrEmpty(this.MasterImageVM))
            {
                return ReturnRecord.CreateRecord(MachineCreationStatus.MasterImageVMParametersMustBeSupplied);
            }
            else if (MachineCreation.Sdk.ProvisioningSchemeType.PVS == ProvisioningSchemeType)
            {
                // For PVS the checks run in order: site and vDisk, then exactly one of
                // MachineProfile and MasterImageVM, then UseWriteBackCache, then no
                // ImageVersionSpecUid; for example, a PVS call with site, vDisk and MasterImageVM
                // but no UseWriteBackCache fails at the write-back cache check.
                if (!PVSSite.HasValue || !PVSvDisk.HasValue)
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.PVSSiteVDiskParametersMustBeSupplied);
                }
                else if (string.IsNullOrEmpty(MachineProfile) && string.IsNullOrEmpty(this.MasterImageVM))
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.MasterImageVMParametersMustBeSupplied);
                }
                else if (!string.IsNullOrEmpty(MachineProfile) && !string.IsNullOrEmpty(this.MasterImageVM))
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.PVSMasterVmAndMachineProfileBothSupplied);
                }
                else if (!this.UseWriteBackCache)
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.WriteBackCacheParametersMustBeSupplied);
                }
                else if (ImageVersionSpecUid != null)
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.CreatingPVSCatalogFromImageVersionSpecNotSupported);
                }
            }

            if (UseWriteBackCache)
            {
                // if the dictionary does not have this key, the DynParams.Value is null, still need to check for WBC
                RuntimeDefinedParameter runtimeDefinedParameter;
                // Disk size must be bound and positive, so -WriteBackCacheDiskSize 0 passes
                // ValidateRange yet fails here, as does leaving the parameter out.
                if (dynParams == null || !dynParams.TryGetValue(nameof(WriteBackCacheParameters.WriteBackCacheDiskSize), out runtimeDefinedParameter)
                    || runtimeDefinedParameter.Value == null || (int)runtimeDefinedParameter.Value <= 0)
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.WriteBackCacheParametersMustBeSupplied);
                }

                RuntimeDefinedParameter runtimeDefinedParameter2;
                // dynParams is known to be non-null here after the check above; with VMMemoryMB
                // 4096, a cache memory size of 4096 or more is rejected while 2048 is accepted.
                if (VMMemoryMB != 0 && dynParams.TryGetValue(nameof(WriteBackCacheParameters.WriteBackCacheMemorySize), out runtimeDefinedParameter2)
                    && runtimeDefinedParameter2.Value != null && (int)runtimeDefinedParameter2.Value >=
                        VMMemoryMB)
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.InvalidWriteBackCacheMemorySupplied);
                }
            }

            if (!string.IsNullOrEmpty(MachineProfile))
            {
                string machineProfileHostingUnitName;
                // Resolves the machine profile path, failing when it cannot be resolved or when it
                // does not name a hosting unit folder.
                var initialStatus = CmdletSupport.GetPathStatus(this, VerboseWriter, MachineProfile, MachineCreationStatus.MachineProfilePathResolutionFailed, MachineCreationStatus.MachineProfilePathMustSpecifyHostingUnitFolder, out machineProfileHostingUnitName, out var machineProfilePath);
                if (!initialStatus.Matches(MachineCreationStatus.Success))
                {
                    return initialStatus;
                }

                // From here on MachineProfile holds the resolved path, which the parameterized
                // call sends; its emptiness, used by the tenancy and PVS checks above, is
                // unchanged.
                this.MachineProfile = machineProfilePath;
            }

            // Deprecated custom properties only produce a warning and never stop the command.
            var warningMsg = GetCustomPeopertiesWarningIfAny(this.CustomProperties);

            if (!String.IsNullOrEmpty(warningMsg))
            {
                WriteWarning(String.Format(CultureInfo.CurrentCulture, warningMsg));
            }

            return ReturnRecord.CreateRecord(MachineCreationStatus.Success);
        }

        /// <summary>
        /// Adds one runtime parameter for each public property of the given type, creating each
        /// parameter only once and reusing the cached object on later calls so that values bound by
        /// PowerShell stay visible.
        /// </summary>
        private void AddRuntimeParameters(RuntimeDefinedParameterDictionary parameters, Type type)
        {
            foreach (var property in type.GetProperties())
            {
                var attributes = property.GetCustomAttributes(false);
                // Only properties with attributes are created; every WriteBackCacheParameters
                // property has them, so each one gets an entry.
                if (!this.dynamicParameters.ContainsKey(property.Name) && attributes.Length > 0) // don't do it again
                {
                    var p = new RuntimeDefinedParameter
                    {
                        Name = property.Name,
                        ParameterType = property.PropertyType,
                    };
                    foreach (var attribute in attributes)
                    {
                        // Copying the Parameter and validation attributes lets PowerShell apply
                        // the same binding rules and ranges as on the template properties.
                        p.Attributes.Add(attribute as Attribute);
                    }
                    dynamicParameters[property.Name] = p;
                }
                // Adds the cached object, not a copy, to the caller's fresh dictionary.
                parameters.Add(property.Name, dynamicParameters[property.Name]);
            }
        }

        /// <summary>
        /// Returns null when the string is empty or cannot be parsed; otherwise it lists deprecated
        /// property values and deprecated property names found in the parsed properties.
        /// </summary>
        private string GetCustomPeopertiesWarningIfAny(string customProperties)
        {
            if (string.IsNullOrEmpty(customProperties))
            {
                return null;
            }

            PluginUtilities.CustomProperties customPropertiesObj;
            try
            {
                customPropertiesObj = new PluginUtilities.CustomProperties(customProperties, true);
            }
            catch (Exception)
            {
                // Any parse error is swallowed, so malformed custom properties produce no warning
                // here.
                return null;
            }

            string warningMsg = null;

            IList<string> deprecatedPropertyValueList = new List<string>();
            IList<string> deprecatedPropertyList = new List<string>();

            // Each entry maps a property key to its deprecated values; a match needs the key
            // present and its value in the list, compared without case, and is added as
            // "Name":"Value".
            foreach (KeyValuePair<string, List<string>> deprecatedProps in Utilities.DeprecatedProvCustomProperties.DeprecatedCustomPropertyValueList)
            {
                if (customPropertiesObj.HasProperty(deprecatedProps.Key)
                    && deprecatedProps.Value.Contains(customPropertiesObj.GetPropertyValue(deprecatedProps.Key), StringComparer.OrdinalIgnoreCase))
                {
                    deprecatedPropertyValueList.Add("\"" + customPropertiesObj.GetPropertyName(deprecatedProps.Key) + "\"" + ":" + "\"" + customPropertiesObj.GetPropertyValue(deprecatedProps.Key) + "\"");
                }
            }

            // These names are deprecated whatever value they hold, so being present is enough to
            // be listed.
            foreach (string deprecatedProp in Utilities.DeprecatedProvCustomProperties.DeprecatedCustomPropertyList)
            {
                if (customPropertiesObj.HasProperty(deprecatedProp))
                {
                    deprecatedPropertyList.Add("\"" + customPropertiesObj.GetPropertyName(deprecatedProp) + "\"");
                }
            }

            // Both prefixed strings are always built, and several entries inside one are joined
            // with " and ".
            var deprecatedPropertyValues = "Deprecated custom property values found: " + String.Join(" and ", deprecatedPropertyValueList);
            var deprecatedProperties = "Deprecated custom properties found: " + String.Join(" and ", deprecatedPropertyList);

            // With one deprecated value A=x and one deprecated property B the result is the value
            // part, a comma and space, then the property part; with neither list filled the result
            // is null.
            if (deprecatedPropertyValueList.Any())
            {
                warningMsg = deprecatedPropertyList.Any() ? deprecatedPropertyValues + ", " + deprecatedProperties : deprecatedPropertyValues;
            }
            else
            {
                warningMsg = deprecatedPropertyList.Any() ? deprecatedProperties : null;
            }

            return warningMsg;
        }
    }
}
