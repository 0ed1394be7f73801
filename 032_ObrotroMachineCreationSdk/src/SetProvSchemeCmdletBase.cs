using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.MachineCreation.Sdk.Resources;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System;
using System.Collections;
using System.Management.Automation;
using System.ServiceModel;

/// @file SetProvSchemeBase.cs
/// @brief This file defines SetProvScheme API used by CmdLets. 
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// A logging cmdlet that can be utilized by the console
    /// </summary>
    public abstract class SetProvSchemeCmdletBase : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the ProvisioningSchemeName property.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "SchemeByNamePoolByName")]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "SchemeByNamePoolById")]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the ProvisioningSchemeUid property.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByIdPoolByName")]
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByIdPoolById")]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the VMCpuCount property to update the cpucount.
        /// </summary>
        [Parameter]
        [ValidateRange(1, int.MaxValue)]
        public int VMCpuCount { get; set; }

        /// <summary>
        /// Gets or sets the VMMemoryMB property to update the memory.
        /// </summary>
        [Parameter]
        [ValidateRange(1, int.MaxValue)]
        public int VMMemoryMB { get; set; }

        /// <summary>
        /// Gets or sets the IdentityPoolName property to update the identity pool.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByNamePoolByName")]
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByIdPoolByName")]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Gets or sets the IdentityPoolUid property to update the identity pool.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByNamePoolById")]
        [Parameter(Mandatory = true, ParameterSetName = "SchemeByIdPoolById")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// Gets or sets the CustomProperties property to update the custom properties.
        /// </summary>
        [Parameter]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the service offeringproperty.
        /// </summary>
        [Parameter]
        public string ServiceOffering { get; set; }

        /// <summary>
        /// Gets or sets the PassThru property.
        /// </summary>
        [Parameter]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Gets or sets the MachineProfile property.
        /// </summary>
        [Parameter]
        public string MachineProfile { get; set; }

        /// <summary>
        /// Gets or sets the NetworkMaps properties.
        /// </summary>
        [Parameter]
        public Hashtable NetworkMapping { get; set; }

        /// <summary>
        /// Gets or sets the SecurityGroup properties.
        /// </summary>
        [Parameter]
        public string[] SecurityGroup { get; set; }

        /// <summary>
        /// Gets or sets property for the write back cache disk size (in MB).
        /// </summary>
        [Parameter]
        [ValidateRange(1, int.MaxValue)]
        public int? WriteBackCacheDiskSize { get; set; }

        /// <summary>
        /// Gets or sets property for the write back cache memory size (in MB).
        /// </summary>
        [Parameter]
        [ValidateRange(0, int.MaxValue)]
        public int? WriteBackCacheMemorySize { get; set; }

        /// <summary>
        /// Modify values of key parameters based on other parameters being set.
        /// </summary>
        /// <param name="parameters"></param>
        protected virtual void ModifyParameters(SetProvisioningSchemeParameters parameters)
        {}
        
        /// <summary>
        /// Sends the changes to the service: as a dry run (isDryRun) the service only checks them and
        /// reports what would fail. Paths are resolved to hosting unit paths first; a version cannot
        /// be set together with configuration changes.
        /// </summary>
        internal ProvSchemeValidationResult ProcessInternal(bool isDryRun)
        {
            var result = new ProvSchemeValidationResult();
            var parameters = new SetProvisioningSchemeParameters
            {
                Name = ProvisioningSchemeName,
                Uid = ProvisioningSchemeUid,
                CpuCount = VMCpuCount,
                SetCpuCount = MyInvocation.BoundParameters.ContainsKey(nameof(VMCpuCount)),
                MemoryMB = VMMemoryMB,
                SetMemoryMB = MyInvocation.BoundParameters.ContainsKey(nameof(VMMemoryMB)),
                IdentityPoolName = IdentityPoolName,
                IdentityPoolUid = IdentityPoolUid,
                CustomProperties = CustomProperties,
                PassThru = PassThru,
                WriteBackCacheDiskSize = WriteBackCacheDiskSize,
                WriteBackCacheMemorySize = WriteBackCacheMemorySize,
                Validate = isDryRun,
                CultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name
            };
            ModifyParameters(parameters);

            result.ReturnRecord = ReturnRecord.CreateRecord(MachineCreationStatus.Success);
            if (!string.IsNullOrEmpty(ServiceOffering))
            {
                result.ReturnRecord = ResolvePath(ServiceOffering, MachineCreationStatus.ServiceOfferingPathResolutionFailed, MachineCreationStatus.ServiceOfferingPathMustSpecifyHostingUnitFolder, out string serviceOffering);
                parameters.ServiceOffering = serviceOffering;
            }

            if (result.ReturnRecord.IsSuccess && !string.IsNullOrEmpty(MachineProfile))
            {
                result.ReturnRecord = ResolvePath(MachineProfile, MachineCreationStatus.MachineProfilePathResolutionFailed, MachineCreationStatus.MachineProfilePathMustSpecifyHostingUnitFolder, out string machineProfile);
                parameters.MachineProfile = machineProfile;
            }

            if (result.ReturnRecord.IsSuccess && NetworkMapping != null)
            {
                result.ReturnRecord = CmdletSupport.ResolveRequestedNetworkConnections(NetworkMapping, VerboseWriter, this, out NetworkMap[] networkMaps);
                parameters.NetworkMaps = networkMaps;
            }

            if (result.ReturnRecord.IsSuccess && SecurityGroup != null)
            {
                var securityGroups = new string[SecurityGroup.Length];
                for (int i = 0; i < SecurityGroup.Length && result.ReturnRecord.IsSuccess; i++)
                {
                    result.ReturnRecord = ResolvePath(SecurityGroup[i], MachineCreationStatus.SecurityGroupPathResolutionFailed, MachineCreationStatus.SecurityGroupPathMustSpecifyHostingUnitFolder, out securityGroups[i]);
                }

                parameters.SecurityGroups = securityGroups;
            }

            if (!result.ReturnRecord.IsSuccess)
            {
                return result;
            }

            if (parameters.Version.HasValue && IsAnyConfigurationParameterSet(parameters))
            {
                result.ReturnRecord = ReturnRecord.CreateRecord(MachineCreationStatus.CannotChangeProvSchemeWithVersion);
                return result;
            }

            result.ReturnRecord = Proxy.GetServiceAddedCapability(out string[] capabilities);
            if (!result.ReturnRecord.IsSuccess)
            {
                return result;
            }

            ProvisioningScheme scheme;
            if (System.Array.IndexOf(capabilities, Obrotro.MachineCreation.Logic.Capabilities.SetSchemeWithValidationFailures) >= 0)
            {
                result.ReturnRecord = Proxy.SetProvisioningSchemeWithValidationFailures(out scheme, out ProvSchemeValidationFailure[] failures, parameters, LoggingId);
                result.ValidationFailures = failures;
            }
            else if (isDryRun)
            {
                result.ReturnRecord = ReturnRecord.CreateRecord(MachineCreationStatus.UnsupportedByServer);
                return result;
            }
            else
            {
                result.ReturnRecord = Proxy.SetProvisioningSchemeParameterized(out scheme, parameters, LoggingId);
            }

            result.ProvisioningScheme = scheme;
            return result;
        }

        /// <summary>
        /// Get the resource string corresponding to the error id.
        /// </summary>
        /// <param name="errorId"></param>
        /// <returns></returns>
        internal string GetErrorMessage(string errorId)
        {
            // The id is the starting value so the raw error id can be returned if the lookup
            // throws.
            string msg = errorId;
            // Errors are often generated by the SV code. Use the Id as a resource string
            // to try for a pretty message if possible.
            try
            {
                // GetString returns null when no resource has this name, and that null is what
                // gets returned. The id is only kept when an exception is thrown.
                msg = Resources.Resources.ResourceManager.GetString(errorId);
            }
            catch (Exception e)
            {
                // A failed lookup is only traced, never rethrown.
                Log.TraceMsg($"GetErrorMessage: {e}");
            }
            return msg;
        }

        /// <summary>
        /// Returns true if any setting that changes the machine configuration is present. Empty
        /// strings count as not set, and so does an empty identity pool Guid. PassThru and
        /// CustomProperties are not checked.
        /// </summary>
        private static bool IsAnyConfigurationParameterSet(SetProvisioningSchemeParameters parameters)
        {
            return parameters.SetCpuCount || parameters.SetMemoryMB ||
                !String.IsNullOrEmpty(parameters.ServiceOffering) ||
                !String.IsNullOrEmpty(parameters.MachineProfile) ||
                (parameters.NetworkMaps != null) ||
                (parameters.SecurityGroups != null) ||
                !String.IsNullOrEmpty(parameters.IdentityPoolName) ||
                (parameters.IdentityPoolUid != Guid.Empty) ||
                parameters.WriteBackCacheMemorySize.HasValue ||
                parameters.WriteBackCacheDiskSize.HasValue;
        }
    }
}
