/*
 * Checks the VirtualSiteCloud settings plugin, which hands an observer a settings dictionary for
 * its virtual site. Values come from the data store reached through DATA_STORE_SETTINGS and, where
 * nothing is stored, from the site's routing template. The class fixture's CloudStandInHost serves
 * that store on loopback, and the constructor registers a newly generated RSA PEM as the service
 * key. Initialize runs one plugin against an Observer that just keeps the dictionary. The second
 * test checks that the virtual-site and multi-tenant plugins each refuse the other's calls.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Obrotro.Fma.Sdk.Identity;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.ServiceCommon.DataStore;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using CloudStandIn.Tests;
using Xunit;

namespace VirtualSite.Tests;

// IDENTITY: the VirtualSiteCloud settings plugin gives an identity provider its site's cloud settings,
// read from the data store (the cloud stand-in on a loopback port).
public class IdentitySettingsPluginTests : IClassFixture<CloudStandInHost>
{
    private const string ServiceName = "vstest";
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test registers the service name
    /// again with a fresh key.
    /// </summary>
    private readonly string _serviceKey = RSA.Create(2048).ExportRSAPrivateKeyPem();
    private readonly string _uri;

    public IdentitySettingsPluginTests(CloudStandInHost standIn)
    {
        _uri = standIn.BaseUri;
        standIn.RegisterServiceKey(ServiceName, _serviceKey);
    }

    [Fact]
    public void SiteSettingsComeFromTheDataStoreElseFromTheRoutingTemplate()
    {
        // ServiceSettings.Instance is process-wide, so its data store settings are cleared before
        // DATA_STORE_SETTINGS points at this fixture's host with control plane cp1.
        ServiceSettings.Instance.DataStoreSettings = null;
        Environment.SetEnvironmentVariable("DATA_STORE_SETTINGS", $"uri={_uri},controlplaneid=cp1");
        // The descriptor carries the registered key and service name, and a routing template with
        // [customer] and [service] placeholders.
        var site = new VirtualSiteDescriptor(Guid.NewGuid(), "Server=127.0.0.1", _serviceKey, "i-1", ServiceName, "acme",
            routingTemplateUri: "https://[customer].[service].example", publicHttpAddress: "http://127.0.0.1/Broker");

        // Nothing stored for the customer yet: addresses made from the site's routing template.
        var observer = Initialize(site);
        Assert.True(observer.IsInitialized);
        Assert.Equal("https://acme.cws.example", observer.Settings["CwsUri"]);
        // CustomerId and VirtualSiteId come from the descriptor, and DDCUri comes from its public
        // HTTP address.
        Assert.Equal(("acme", site.VirtualSiteId.ToString(), "http://127.0.0.1/Broker"),
            ((string)observer.Settings["CustomerId"], (string)observer.Settings["VirtualSiteId"], (string)observer.Settings["DDCUri"]));
        Assert.True(observer.Settings.ContainsKey("ServiceKeyParameters") && observer.Settings.ContainsKey("GetFeatureHelper"));

        // Stores a cwc routing template for control plane cp1 and an identity record for customer
        // acme; the paths use the cp1 id from DATA_STORE_SETTINGS.
        site.GetDataStoreClient().HkmvClient.Set<JToken>("controlplanes/cp1/services/cwc", new { routingTemplateUri = "https://[customer].[service].cloud.example" });
        site.GetDataStoreClient().HkmvClient.Set<JToken>("controlplanes/cp1/customers/acme/identity", new { IdentityProvider = "AD" });
        observer = Initialize(site);
        Assert.Equal("https://acme.ticketing.cloud.example", observer.Settings["TicketingUri"]);
        // IdentityProvider comes from the customer's stored identity record.
        Assert.Equal("AD", observer.Settings["IdentityProvider"]);
        Assert.Equal("acme", observer.Settings["CustomerId"]);
    }

    [Fact]
    public void SiteSettingsPluginsServeOnlyTheirOwnKindOfSite()
    {
        var virtualSite = IdentityProviderFactory.CreateSettingsPluginInstance("VirtualSiteCloud");
        // VirtualSiteCloud refuses XAE details, a null descriptor and per-tenant service key
        // parameters.
        Assert.Throws<NotSupportedException>(() => virtualSite.SetXaeDetails(Guid.NewGuid(), null));
        Assert.Throws<ArgumentNullException>(() => virtualSite.SetVirtualSiteDescriptor(null));
        Assert.Throws<NotImplementedException>(() => virtualSite.GetServiceKeyParametersForTenant(new TenantContext(), out _, out _, out _, out _));

        var multiTenant = IdentityProviderFactory.CreateSettingsPluginInstance("MultiTenantCloud");
        // MultiTenantCloud refuses any virtual-site descriptor, even null.
        Assert.Throws<NotSupportedException>(() => multiTenant.SetVirtualSiteDescriptor(null));
        // Without SetXaeDetails there is no site, so the observer is left alone.
        var observer = new Observer();
        multiTenant.Initialize(observer);
        Assert.False(observer.IsInitialized);
    }

    private static Observer Initialize(IVirtualSiteDescriptor site)
    {
        // A new plugin per call means each Initialize starts fresh; it is disposed before the
        // observer is returned.
        var provider = IdentityProviderFactory.CreateSettingsPluginInstance("VirtualSiteCloud");
        provider.SetVirtualSiteDescriptor(site);
        var observer = new Observer();
        // The observer is set up first; the refresh interval is then read from HKLM, which exists only on Windows.
        try
        {
            provider.Initialize(observer);
        }
        catch (TypeInitializationException) when (!OperatingSystem.IsWindows())
        {
        }

        provider.Dispose();
        return observer;
    }

    private sealed class Observer : IIdentitySettingsObserver
    {
        /// <summary>
        /// Holds whatever dictionary the plugin passed to Initialize; IsInitialized only tests that
        /// one arrived, and the other members are fixed values or do nothing.
        /// </summary>
        public IDictionary<string, object> Settings { get; private set; }

        public bool IsInitialized => Settings != null;

        public string Name => "Test";

        public string SettingsProviderName => null;

        public Version Version => new Version(1, 0);

        public IEnumerable<string> ConfigurableSettings => Array.Empty<string>();

        public void Initialize(IDictionary<string, object> providerSpecificSettings) => Settings = providerSpecificSettings;

        public void SetSettingProvider(IIdentitySettingsProvider provider, bool dontDisposeSettingsProvider = true)
        {
        }

        public void Shutdown()
        {
        }
    }
}
