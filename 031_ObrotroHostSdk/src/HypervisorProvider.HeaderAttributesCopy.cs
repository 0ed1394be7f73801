using System.Security;
using System.Management.Automation;
using System.Management.Automation.Provider;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Host.Sdk.Cmdlets;
using System.Management.Automation.Runspaces;
using Obrotro.Fma.Sdk;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// The Obrotro.Hypervisor namespace provider. This is the core entity for navigating
    /// and managing entities in a HypervisorItems.
    /// </summary>
    /// <remarks>
    /// <para>This provider is responsible for managing VDA hypervisors, hypervisor connections and
    /// hosting units.</para>
    /// <para>The provider manages following entities:</para>
    /// <list type="bullet">
    ///     <item> <see cref="HypervisorConnection"/> </item>
    ///     <item> <see cref="HostingUnit"/> </item>
    ///     <item> <see cref="HypervisorObject"/> </item>
    /// </list>
    /// <para>Hierarchy levels in the namespace:</para>
    /// <list type="bullet">
    ///     <item> Connections </item>
    ///     <item> Hosting Units </item>
    ///     <item> Networks </item>
    ///     <item> PVD Storage </item>
    ///     <item> Standard Storage </item>   
    ///     <item> Templates </item>
    ///     <item> Availability Zones </item>
    /// </list> 
    /// </remarks>
    [CmdletProvider(ProviderHelper.ProviderId, ProviderCapabilities.None)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.GetItem)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.GetChildItem)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.GetChildName)]
    [DynamicParameters(typeof(HypervisorProvider.AdminCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.ItemExists)]
    [DynamicParameters(typeof(HypervisorProvider.NewConnectionItemCmdletParameters), UsageDescription = "Used for specifying hypervisor credentials and the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.NewHostingUnitItemCmdletParameters), UsageDescription = "Used for specifying connection details and the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HostingUnit) })]
    [DynamicParameters(typeof(HypervisorProvider.NewSecurityGroupItemCmdletParameters), UsageDescription = "Used for creating security groups", ProviderCmdlet = ProviderCmdlet.NewItem, OutputType = new[] { typeof(HypervisorSecurityGroupObject) })]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), UsageDescription = "Used for specifying the logging id and admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.RemoveItem)]
    [DynamicParameters(typeof(HypervisorProvider.LoggingAdminCmdletParameters), UsageDescription = "Used for specifying the logging id and admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.RenameItem)]
    [DynamicParameters(typeof(HypervisorProvider.SetConnectionItemCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.SetItem, OutputType = new[] { typeof(HypervisorConnection) })]
    [DynamicParameters(typeof(HypervisorProvider.SetHostingUnitItemCmdletParameters), UsageDescription = "Used for specifying the admin address of this cmdlet", ProviderCmdlet = ProviderCmdlet.SetItem, OutputType = new[] { typeof(HostingUnit) })]
    [OutputType(new[] { typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject) }, ProviderCmdlet = "New-Item")]
    [OutputType(new[] { typeof(HostingUnit), typeof(HypervisorConnection) }, ProviderCmdlet = "Rename-Item")]
    [OutputType(new[] { typeof(HostingUnit), typeof(HypervisorConnection) }, ProviderCmdlet = "Set-Item")]
    [OutputType(new[] { typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject), typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject), typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string) },
                   ProviderCmdlet = "Get-Item")]
    [OutputType(new[] { typeof(HostingUnit), typeof(HypervisorConnection), typeof(HypervisorSecurityGroupObject), typeof(HypervisorObject), typeof(HypervisorTemplateObject), typeof(HypervisorServiceOfferingObject), typeof(HypervisorAvailabilityZoneObject), typeof(HypervisorVirtualPrivateCloudObject), typeof(string) },
                   ProviderCmdlet = "Get-ChildItem")]
    // out is none
    [OutputType(new[] { typeof(void) }, ProviderCmdlet = "Remove-Item")]
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter

    {
    }
}
