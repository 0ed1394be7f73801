/*
 * Declares a disposable settings source that takes an observer, can start and stop monitoring, and
 * reports a name and version. It also takes virtual-site details and returns service key
 * parameters for a tenant.
 */
using System;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public interface IIdentitySettingsProvider: IDisposable
    {
        void Initialize(IIdentitySettingsObserver observer);
        void StartMonitoring();
        void StopMonitoring();

        string Name { get; }
        Version Version { get; }

        void SetXaeDetails(Guid virtualSiteId, IVirtualSiteDescriptor mtUserVirtualSiteDescriptor);
        void SetVirtualSiteDescriptor(IVirtualSiteDescriptor virtualSiteDescriptor);
        /// <summary>
        /// Hands back its four results through out parameters rather than a return value.
        /// </summary>
        void GetServiceKeyParametersForTenant(TenantContext tenantContext,out string tenantId, out string serviceName, out string instanceId, out string serviceKey);
    }
}
