/*
 * Exercises the virtual-site manager implementation end to end: a provider supplies site
 * descriptors, the manager asks a host to start a context for each, and lookups by id, by web
 * request or through the static facade must return those contexts until Closedown stops them. The
 * nested Host, ListProvider and TenantResolver stand in for the host, the site source and the
 * request's tenant lookup. The tests touch process-wide state (an environment variable, the static
 * VirtualSiteManager and ServiceSettings.Instance), which is why parallel test runs are disabled
 * for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Service;
using Obrotro.Xaxd.Tenancy.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualSite.Tests;

// VSITE: the virtual-site manager over the providers, with a service's own site context and host.
public class VirtualSiteManagerTests
{
    /// <summary>
    /// Passed as the manager's first constructor argument, which must not be null.
    /// </summary>
    private const string Sid = "S-1-5-21-1-2-3";

    [Fact]
    public void ManagerStartsTheEnvironmentSitesAndStopsThemAtClosedown()
    {
        var id = Guid.NewGuid();
        // The environment-variable provider finds the site under this variable; it is cleared in
        // finally right after construction so it cannot leak into other tests, and Start still
        // finds the site.
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_VS1", $"id={id},db_connection=\"Server=127.0.0.1;Database=Site1\",svcname=Broker,customer=acme");
        var host = new Host();
        VirtualSiteManagerImpl manager;
        try
        {
            manager = new VirtualSiteManagerImpl(Sid, "Broker", host, VirtualSiteProviderFactory.Create("Broker", VirtualSiteProviderType.EnvVar, null), Loggers.Base);
        }
        finally
        {
            Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_VS1", null);
        }

        // Binds the static facade to this manager, so the static calls below reach it.
        VirtualSiteManager.Initialize(manager);
        manager.Start();

        Assert.True(VirtualSiteManager.InUse);
        Assert.Equal(new[] { id.ToString() }, VirtualSiteManager.GetVirtualSites());
        // With exactly one site, a null request selects that site.
        var site = VirtualSiteManager.GetVirtualSiteContext<Site>(null);
        Assert.Equal("acme", site.CustomerName);
        Assert.Same(site, VirtualSiteManager.GetCallersVirtualSiteContext<Site>());
        // Use makes the site the ambient Current only until disposal; afterwards no site id is
        // ambient.
        using (manager.Use<Site>(id))
        {
            Assert.Same(site, VirtualSiteContext.Current);
        }

        Assert.Null(VirtualSiteContext.FetchVirtualSiteContextGuid());

        // Closedown hands each started context to Host.Stop, which records its id and disposes it,
        // so the site's members then throw.
        manager.Closedown();
        Assert.Equal(new[] { id }, host.Stopped);
        Assert.False(manager.Initialized);
        Assert.Throws<VirtualSiteContextDisposedException>(() => site.CustomerName);
    }

    [Fact]
    public void ArgumentsAndStateAreChecked()
    {
        var provider = new ListProvider(Guid.NewGuid());
        Assert.Throws<ArgumentNullException>(() => new VirtualSiteManagerImpl(null, "Broker", new Host(), provider, Loggers.Base));
        Assert.Throws<ArgumentNullException>(() => new VirtualSiteManagerImpl(Sid, "Broker", null, provider, Loggers.Base));
        Assert.Throws<ArgumentNullException>(() => new VirtualSiteManagerImpl(Sid, "Broker", new Host(), null, Loggers.Base));

        // A null service name is accepted and falls back to the current process name.
        var manager = new VirtualSiteManagerImpl(Sid, null, new Host(), provider, Loggers.Base);
        Assert.True(manager.Initialized);
        Assert.False(manager.InUse);
        Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().ProcessName, manager.ServiceName);
        // Until Start has run, a call without a site id is refused.
        Assert.Throws<InvalidVirtualSiteIdException>(() => manager.GetVirtualSiteContext<Site>((Guid?)null));

        manager.Start();
        Assert.Throws<InvalidOperationException>(() => manager.Start());
        manager.Closedown();
        Assert.Throws<InvalidOperationException>(() => manager.Start());
    }

    [Fact]
    public void SeveralSitesNeedAnIdAndRefusedSitesStayUnregistered()
    {
        Guid first = Guid.NewGuid(), second = Guid.NewGuid(), refused = Guid.NewGuid();
        // The host returns null for this id, so the manager lists it but never registers a context
        // for it.
        var host = new Host { Refuse = refused };
        var manager = new VirtualSiteManagerImpl(Sid, "Broker", host, new ListProvider(first, second, refused), Loggers.Base);
        manager.Start();
        try
        {
            Assert.Equal(first, manager.GetVirtualSiteContext<Site>(first).VirtualSiteId);
            Assert.Equal(second, manager.Get<Site>(second).VirtualSiteId);
            // A null id with more than one site is ambiguous and throws.
            Assert.Throws<InvalidOperationException>(() => manager.GetVirtualSiteContext<Site>((Guid?)null));
            Assert.Throws<VirtualSiteNotRegisteredException>(() => manager.Get<Site>(refused));
            Assert.Throws<VirtualSiteNotRegisteredException>(() => manager.Get<Site>(Guid.NewGuid()));
            // All three descriptors are listed, including the refused one.
            Assert.Equal(3, manager.GetVirtualSites().Length);
        }
        finally
        {
            manager.Closedown();
        }

        // Sorting both sides keeps the check independent of the order in which sites are stopped;
        // the refused site was never started, so it is not stopped.
        Assert.Equal(new[] { first, second }.OrderBy(g => g), host.Stopped.OrderBy(g => g));
    }

    [Fact]
    public void WebApiRequestsAreMappedToTheirTenantsSite()
    {
        Guid first = Guid.NewGuid(), second = Guid.NewGuid();
        var manager = new VirtualSiteManagerImpl(Sid, "Broker", new Host(), new ListProvider(first, second), Loggers.Base);
        manager.Start();
        try
        {
            // The tenant id read from the request is parsed as a Guid, so a non-Guid value such as
            // "acme" fails with FormatException.
            Assert.Equal(second, manager.GetVirtualSiteContext<Site>(Request(second.ToString())).VirtualSiteId);
            Assert.Throws<FormatException>(() => manager.GetVirtualSiteContext<Site>(Request("acme")));
            // No tenant in the request means the single site, of which there are two here.
            Assert.Throws<InvalidOperationException>(() => manager.GetVirtualSiteContext<Site>(Request(null)));
        }
        finally
        {
            manager.Closedown();
        }
    }

    [Fact]
    public void FeatureHelperIsTheSiteWithVirtualSitesElseTheResolvedOne()
    {
        var id = Guid.NewGuid();
        var manager = new VirtualSiteManagerImpl(Sid, "Broker", new Host(), new ListProvider(id), Loggers.Base);
        VirtualSiteManager.Initialize(manager);
        var config = new Dictionary<string, object>();
        FeatureHelper.AddGetFeatureHelperToConfig(config);
        var getFeatureHelper = (Func<Guid?, IFmaLog, IFeatureHelper>)config["GetFeatureHelper"];
        try
        {
            // In ReadFromVirtualSite mode the helper is the site context itself: before Start this
            // throws, after Start an unknown id gives null.
            ServiceSettings.Instance.VirtualSiteManagerMode = VirtualSiteManagerMode.ReadFromVirtualSite;
            Assert.Throws<NotSupportedException>(() => getFeatureHelper(id, null));

            manager.Start();
            Assert.Equal(id, ((Site)getFeatureHelper(id, null)).VirtualSiteId);
            Assert.Null(getFeatureHelper(Guid.NewGuid(), null));

            // Without virtual sites the helper comes from the type resolver, here AllFeatures.
            ServiceSettings.Instance.VirtualSiteManagerMode = VirtualSiteManagerMode.NoVirtualSiteEnvironment;
            Assert.IsType<AllFeatures>(getFeatureHelper(id, null));
        }
        finally
        {
            // ServiceSettings.Instance is shared, so the mode is restored for the other tests.
            ServiceSettings.Instance.VirtualSiteManagerMode = VirtualSiteManagerMode.NoVirtualSiteEnvironment;
            manager.Closedown();
        }
    }

    /// <summary>
    /// Builds a minimal Web API action context whose configuration resolves the tenant through
    /// TenantResolver; a null tenantId models a request that carries no tenant.
    /// </summary>
    private static HttpActionContext Request(string tenantId)
    {
        var configuration = new HttpConfiguration { DependencyResolver = new TenantResolver(tenantId) };
        var controllerContext = new HttpControllerContext { Configuration = configuration, Request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/sites") };
        return new HttpActionContext(controllerContext, new ReflectedHttpActionDescriptor());
    }

    internal sealed class Site : VirtualSiteContext
    {
        public Site(IVirtualSiteDescriptor descriptor, IInterServiceManager ism)
            : base(descriptor, ism)
        {
        }

        /// <summary>
        /// Reports every feature as disabled, so it can be told apart from AllFeatures in the
        /// feature-helper test.
        /// </summary>
        public override bool IsEnabled(SiteFeature feature) => false;
    }

    /// <summary>Starts a Site for every descriptor except the refused one; records the ids it stops.</summary>
    private sealed class Host : IVirtualSiteHost
    {
        public Guid Refuse { get; set; }

        public List<Guid> Stopped { get; } = new List<Guid>();

        public VirtualSiteContext Start(IVirtualSiteManager virtualSiteManager, IVirtualSiteDescriptor descriptor, IInterServiceManager ism) =>
            descriptor.VirtualSiteId == Refuse ? null : new Site(descriptor, ism);

        public void Stop(VirtualSiteContext context)
        {
            // The id is recorded before disposal, because the disposed context throws on member
            // access.
            Stopped.Add(context.VirtualSiteId);
            context.Dispose();
        }
    }

    private sealed class ListProvider : IVirtualSiteProvider
    {
        private readonly IVirtualSiteDescriptor[] _sites;

        /// <summary>
        /// Each id gets a descriptor whose connection string embeds that id, keeping the databases
        /// distinct.
        /// </summary>
        public ListProvider(params Guid[] ids) =>
            _sites = ids.Select(id => (IVirtualSiteDescriptor)new VirtualSiteDescriptor(id, "Server=127.0.0.1;Database=" + id)).ToArray();

        /// <summary>
        /// Never raised, so the site set stays fixed for each test.
        /// </summary>
        public event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

        public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites() => _sites;

        /// <summary>
        /// Ignores svcName and returns every id.
        /// </summary>
        public IReadOnlyCollection<string> VirtualSiteIds(string svcName) => _sites.Select(s => s.VirtualSiteId.ToString()).ToArray();
    }

    private sealed class TenantResolver : IDependencyResolver, ITenantIdentifierFromRequest<HttpRequestMessage>
    {
        private readonly string _tenantId;

        public TenantResolver(string tenantId) => _tenantId = tenantId;

        public string GetTenantId(HttpRequestMessage request) => _tenantId;

        /// <summary>
        /// Only the tenant-identifier interface resolves, to this same object; any other service
        /// type gives null, which lets Web API fall back to its defaults.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(ITenantIdentifierFromRequest<HttpRequestMessage>) ? this : null;

        public IEnumerable<object> GetServices(Type serviceType) => Array.Empty<object>();

        /// <summary>
        /// The resolver doubles as its own scope; Dispose has nothing to release.
        /// </summary>
        public IDependencyScope BeginScope() => this;

        public void Dispose()
        {
        }
    }
}

/// <summary>The service's feature helper when it runs without virtual sites (found by the type resolver).</summary>
public sealed class AllFeatures : IFeatureHelper
{
    /// <summary>
    /// Returns true for every feature, the opposite of Site.
    /// </summary>
    public bool IsEnabled(SiteFeature feature) => true;
}
