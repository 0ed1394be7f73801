/*
 * Checks IdentityProvider's loading of plugins from the FMAIdentity.*.dll files beside the
 * identity library, and the header rules of WcfServiceAuthorizationManager. Each plugin test sets
 * IDENTITY_SETTINGS, clears IdentitySettings.Instance and calls Refresh before checking. Call
 * builds an OperationContext for a forwarded HTTPS request to the contract namespace carrying the
 * given SOAP headers. Channel and DenyAll are minimal doubles for the channel and a nested
 * manager.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Dispatcher;
using Obrotro.Fma.Sdk.Identity;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Xunit;

namespace VirtualSite.Tests;

// IDENTITY: identity plugins loaded by IdentityProvider from the FMAIdentity.*.dll files beside it,
// and the WCF authorization manager's header rules.
public class IdentityProviderTests
{
    [Fact]
    public void SettingsPluginsAreLoadedAndTheConfiguredOneIsTheDefault()
    {
        Environment.SetEnvironmentVariable("IDENTITY_SETTINGS", "identity=CWS,settings=VirtualSiteCloud");
        IdentitySettings.Instance = null;
        IdentityProvider.Refresh();

        // Names are sorted so the assertion doesn't depend on load order.
        var names = IdentityProvider.IdentitySettingsProviders.Select(provider => provider.Name).OrderBy(name => name);
        Assert.Equal(new[] { "Cloud", "MultiTenantCloud", "VirtualSiteCloud" }, names);
        Assert.Equal("VirtualSiteCloud", IdentityProvider.GetDefaultSettingsProvider().Name);
        // Looking up a settings provider by name ignores case.
        Assert.Equal("MultiTenantCloud", IdentityProvider.GetSettingsProvider("multitenantcloud").Name);

        // CreateSettingsPluginInstance makes a new instance, not the loaded default; "Registry" is
        // not among the loaded plugins and gives null, and asking for a type the plugin doesn't
        // implement throws ArgumentException.
        var created = IdentityProviderFactory.CreateSettingsPluginInstance("virtualsitecloud");
        Assert.Equal("VirtualSiteCloud", created.Name);
        Assert.NotSame(IdentityProvider.GetDefaultSettingsProvider(), created);
        Assert.Null(IdentityProviderFactory.CreateSettingsPluginInstance("Registry"));
        Assert.Throws<ArgumentException>(() => IdentityProviderFactory.CreateGenericPluginInstance<IDisposable>("Cloud"));
    }

    [Fact]
    public void SiteProvidersNeedADescriptorAndTheConfiguredAuthenticationPlugin()
    {
        Environment.SetEnvironmentVariable("IDENTITY_SETTINGS", "identity=CWS,settings=VirtualSiteCloud");
        IdentitySettings.Instance = null;
        IdentityProvider.Refresh();

        // A null descriptor is rejected before any plugin is consulted.
        Assert.Throws<ArgumentNullException>(() => IdentityProvider.CreateProvidersForVirtualSite(null));
        // No FMAIdentity.Cws.dll stands beside the identity library here.
        var descriptor = new VirtualSiteDescriptor(Guid.NewGuid(), "Server=127.0.0.1;Database=Site");
        // The configured identity CWS needs its authentication plugin, so creating providers
        // throws with a message naming it, and afterwards no provider is found for the site.
        var e = Assert.Throws<Exception>(() => IdentityProvider.CreateProvidersForVirtualSite(descriptor));
        Assert.Contains("CWS AuthenticationProvider", e.Message);
        Assert.False(IdentityProvider.TryGetAuthenticationProviderForVirtualSite(descriptor.VirtualSiteId, out _));
    }

    [Fact]
    public async Task WcfCallsNeedACwsBearerOrTrustHeader()
    {
        var manager = new WcfServiceAuthorizationManager("127.0.0.1");
        // A call with no headers is denied.
        Assert.False(await manager.CheckAccessAsync(Call()));
        // A CWSAuth bearer in the poshsdk Authorization namespace passes, as does a
        // TrustBearerToken in the trust namespace; a Basic value in the contract namespace is
        // refused.
        Assert.True(await manager.CheckAccessAsync(Call(("Authorization", "http://obrotro.poshsdk.namespace/", "CWSAuth bearer=abc"))));
        Assert.True(await manager.CheckAccessAsync(Call(("TrustBearerToken", "http://www.obrotro.com/fmaplatform/trust", "token"))));
        Assert.False(await manager.CheckAccessAsync(Call(("Authorization", "urn:contract", "Basic abc"))));

        // DenyAll is passed as the fourth constructor argument, and this CWSAuth header in the
        // contract namespace is then refused.
        var nested = new WcfServiceAuthorizationManager("127.0.0.1", null, null, new DenyAll(), null);
        Assert.False(await nested.CheckAccessAsync(Call(("Authorization", "urn:contract", "CWSAuth bearer=abc"))));
    }

    private static OperationContext Call(params (string Name, string Namespace, string Value)[] headers)
    {
        var message = new Message();
        // The action lies under the contract namespace that the endpoint dispatcher declares.
        message.Headers.Action = "urn:contract/GetThings";
        foreach (var header in headers)
        {
            message.Headers.Add(MessageHeader.CreateHeader(header.Name, header.Namespace, header.Value));
        }

        var http = new HttpRequestMessageProperty();
        // X-Forwarded-Proto marks the request as received over HTTPS through a proxy.
        http.Headers["X-Forwarded-Proto"] = "https";
        message.Properties.Add(HttpRequestMessageProperty.Name, http);
        return new OperationContext(new Channel(), new EndpointDispatcher { ContractNamespace = "urn:contract" }, new RequestContext(message));
    }

    private sealed class Channel : IContextChannel
    {
        /// <summary>
        /// Gives the call a loopback local address; the channel offers nothing else.
        /// </summary>
        public EndpointAddress LocalAddress { get; } = new EndpointAddress("http://127.0.0.1:8080/Broker");
    }

    private sealed class DenyAll : ServiceAuthorizationManager
    {
        protected override ValueTask<bool> CheckAccessCoreAsync(OperationContext operationContext) => new ValueTask<bool>(false);
    }
}
