/*
 * Describes one virtual site through read-only properties: its identity, customer, database
 * connection, hosting service, ETag, routing and public addresses, encryption keys and registry
 * connection settings.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public interface IVirtualSiteDescriptor
    {
        Guid VirtualSiteId { get; }
        string CustomerName { get; }
        string SiteDBConnectionString { get; }
        string ServiceKey { get; }
        string ServiceInstanceId { get; }
        string ServiceName { get; }
        string ETag { get; }
        string RoutingTemplateUri { get; }
        string PublicHttpAddress { get; }
        /// <summary>
        /// The property has no setter, but a caller can still add, change or remove entries in the
        /// returned dictionary.
        /// </summary>
        Dictionary<string, string> DbEncryptionKeys { get; }
        IVirtualSiteDBConnectionSettings Registry { get; }
    }
}
