/*
 * Describes one virtual site through get-only properties: its id, site database connection string,
 * service and customer identity fields, routing and public addresses, encryption keys and a
 * settings object. The constructor logs its arguments, rejects a null connection string, turns
 * every other null into an empty string or empty dictionary, and builds a default
 * VirtualSiteDBConnectionSettings from the connection string when none is passed. It also
 * precomputes a tracing form of the connection string, which ToString prints instead of the raw
 * value.
 */
#nullable enable

using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public class VirtualSiteDescriptor : IVirtualSiteDescriptor
    {
        public VirtualSiteDescriptor(
            Guid vsId,
            string siteDbConnectionString,
            string? serviceKey = null,
            string? serviceInstanceId = null,
            string? serviceName = null,
            string? customerName = null,
            Dictionary<string, string>? dbEncryptionKeys = null,
            string? eTag = null,
            string? routingTemplateUri = null,
            string? publicHttpAddress = null,
            IVirtualSiteDBConnectionSettings? registry = null)
        {
            // Tracing runs before argument checks, so it is logged even when the constructor then
            // throws for a null connection string; absent optional names appear as
            // **not-specified**.
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit(
                "VirtualSiteDescriptor.VirtualSiteDescriptor: " +
                "VSID: {0}, ServiceName: {1}, InstanceId: {2}, Customer: {3}",
                vsId,
                serviceName ?? "**not-specified**",
                serviceInstanceId ?? "**not-specified**",
                customerName ?? "**not-specified**");

            VirtualSiteId = vsId;
            SiteDBConnectionString = siteDbConnectionString ?? throw new ArgumentNullException(nameof(siteDbConnectionString));
            ServiceKey = serviceKey ?? string.Empty;
            ServiceInstanceId = serviceInstanceId ?? string.Empty;
            ServiceName = serviceName ?? string.Empty;
            CustomerName = customerName ?? string.Empty;
            DbEncryptionKeys = dbEncryptionKeys ?? new();
            ETag = eTag ?? string.Empty;
            RoutingTemplateUri = routingTemplateUri ?? string.Empty;
            PublicHttpAddress = publicHttpAddress ?? string.Empty;
            // Runs after the null check above, so a default settings object always receives a
            // non-null connection string; a supplied registry is used as passed and need not match
            // SiteDBConnectionString.
            Registry = registry ?? new VirtualSiteDBConnectionSettings(SiteDBConnectionString);
            // Computed once here via SqlUtils.ConnectionStringForTracing so ToString never formats
            // SiteDBConnectionString itself.
            _sqlString = SqlUtils.ConnectionStringForTracing(SiteDBConnectionString);
        }

        public string SiteDBConnectionString { get; }
        public Guid VirtualSiteId { get; }
        public string CustomerName { get; }
        public string ETag { get; }
        public string RoutingTemplateUri { get; }
        public string PublicHttpAddress { get; }
        public string ServiceKey { get; }
        public string ServiceInstanceId { get; }
        public string ServiceName { get; }
        public Dictionary<string, string> DbEncryptionKeys { get; }
        public IVirtualSiteDBConnectionSettings Registry { get; }

        private readonly string _sqlString;

        public override string ToString()
        {
            // Only the first five characters of ServiceKey are printed: "abcdefgh" shows as
            // "abcde", while a three-character or empty key prints whole; Min keeps Substring
            // within range. ETag, DbEncryptionKeys and Registry are left out, hence the trailing
            // ellipsis.
            const int serviceKeyMaxLen = 5;
            int len = Math.Min(ServiceKey.Length, serviceKeyMaxLen);
            return string.Format(
                      CultureInfo.InvariantCulture,
                      "VirtualSiteDescriptor[{0}:('{1}','{2}',{3},{4},{5},{6},{7},...)]",
                      VirtualSiteId,
                      _sqlString,
                      CustomerName,
                      ServiceName,
                      ServiceInstanceId,
                      ServiceKey.Substring(0, len),
                      RoutingTemplateUri,
                      PublicHttpAddress);
        }
    }
}
