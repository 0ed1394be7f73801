using System;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Linq.Expressions;
using System.Management.Automation.Runspaces;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Xaxd;
using Obrotro.Host.Sdk.Discovery;
using Obrotro.Fma.Sdk.ExceptionHandling;
using Obrotro.Host.Sdk.Hypervisor;
using Obrotro.Host.Sdk.PowerShellCmdlets;
using Obrotro.Host.Sdk.PowerShellProvider;
using Obrotro.Host.Sdk.ResourceHandling;
using Obrotro.Rsc.Models;
using Obrotro.Xaxd.Authentication.Constants;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Wcf.Client.Constants;
using Obrotro.Xaxd.Wcf.Client.Contracts;
using Obrotro.Xaxd.Wcf.Client.Models.Discovery;
using Obrotro.Xaxd.Wcf.Client.Models.FCO.Catalog;
using Obrotro.Xaxd.Wcf.Client.Models.FCO.Machines;
using Obrotro.Xaxd.Wcf.Client.Models.FCO.MachineCatalog;
using Obrotro.Xaxd.Wcf.Client.Models.FCO.Session;
using Obrotro.Host.Sdk.Service;
using Obrotro.Xaxd.Wcf.Client.Models.Host.Zone;
using Obrotro.Xaxd.Wcf.Client.Models.Host.SecurityGroup;
using Obrotro.Xaxd.Wcf.Client.Models.Host.VirtualPrivateCloud;
using Obrotro.Xaxd.Wcf.Client.Models.MachineCredentialManager;
using Obrotro.Xaxd.Wcf.Client.Models.PowerShell;
using Obrotro.Fma.CommonModels;
using Obrotro.Xaxd.Wcf.Client.Models.Tag;
using ProviderCmdlet = Obrotro.Fma.Sdk.CommonCmdlets.ProviderCmdlet;

namespace Obrotro.Host.Sdk
{
    // Registered with no extra provider capabilities. Per-cmdlet dynamic parameters below carry
    // the admin address, logging id and creation details instead.
    [CmdletProvider("Obrotro.Hypervisor", ProviderCapabilities.None)]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), ProviderCmdlet = "New-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), ProviderCmdlet = "Rename-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), ProviderCmdlet = "Set-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection),
        typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject),
                typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject),
                typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string),
        ProviderCmdlet = "Get-Item")]
    [OutputType(typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject),
        typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject),
        typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string),
        ProviderCmdlet = "Get-ChildItem")]
    [OutputType(typeof(void), ProviderCmdlet = "Remove-Item")]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.MoveItem)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.ClearItem)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.RenameItem)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.RemoveItem)]
    [DynamicParameters(typeof(HypervisorProvider.NewConnectionItemCmdletParameters), UsageDescription = "Used for specifying hypervisor credentials and the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.NewHostingUnitItemCmdletParameters), UsageDescription = "Used for specifying connection details and the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HostingUnit) })]
    [DynamicParameters(typeof(HypervisorProvider.NewSecurityGroupItemCmdletParameters), UsageDescription = "Used for creating security groups", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HypervisorSecurityGroupObject) })]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), UsageDescription = "Used for specifying the logging id and admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.GetItem)]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), UsageDescription = "Used for specifying the logging id and admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.GetChildItem)]
    [DynamicParameters(typeof(HypervisorProvider.SetConnectionItemCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.SetItem, OutputType = new[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.SetHostingUnitItemCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.SetItem, OutputType = new[] { typeof(HostingUnit) })]
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        // Builds the cloud sign-in profile for the given customer, preferring stored service
        // credentials over a bearer token. Both returned profiles are marked InMemoryOnly.
        protected ObviNexAuthenticationProfile GetAuthenticationProfile(string customerId)
        {
            // Read as dynamic because the session variable can hold any object shape; members are
            // bound only at run time.
            dynamic credential = SessionState.PSVariable.GetValue("XDStoredCredentials");
            // Cast both sides to int so the comparison works on the underlying enum value whatever
            // runtime type the stored ProfileType has. The null check must come first: member
            // access on a null dynamic throws. A stored object with no ProfileType member throws a
            // binder exception rather than falling through to the token path.
            if ((credential != null) && ((int) (credential.ProfileType) == (int)ObviNexProfileType.Service))
            {
                // Each value is read from the stored credential's top-level properties when those
                // are non-empty, otherwise from its nested Credentials object. The key falls back
                // to ServiceKeyV2 there. InstanceId follows the ServiceKey test, not its own.
                return new ObviNexAuthenticationProfile() { ProfileType = ObviNexProfileType.Service, CustomerId = customerId, ServiceName = (!String.IsNullOrEmpty(credential.ServiceName) ? credential.ServiceName : credential.Credentials.ServiceName), ServiceKey = (!String.IsNullOrEmpty(credential.ServiceKey) ? credential.ServiceKey : credential.Credentials.ServiceKeyV2), InstanceId = (!String.IsNullOrEmpty(credential.ServiceKey) ? credential.InstanceId : credential.Credentials.InstanceId), InMemoryOnly = true };
            }
            // Reached when nothing is stored or the stored profile is not a service profile.
            // Either way a bearer-token profile is built instead.
            var token = GetAuthToken();
            // The token goes into ProfileName; no service name or key is set for this profile
            // type.
            return new ObviNexAuthenticationProfile() { ProfileType = ObviNexProfileType.BearerToken, CustomerId = customerId, ProfileName = token, InMemoryOnly = true };
        }
    }
}
