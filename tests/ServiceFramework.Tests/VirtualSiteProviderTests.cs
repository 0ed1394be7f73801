/*
 * Checks the environment-variable provider made by VirtualSiteProviderFactory. Each test site is
 * set in a VIRTUAL_SITE_CFG_ variable as comma-separated key=value pairs, with commas inside a
 * quoted value kept. The variables are set before the factory call and cleared in finally so they
 * don't carry into other tests. A non-GUID id fails at creation, and off Windows the Hklm provider
 * is refused.
 */
using System;
using System.Linq;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;
using Xunit;

namespace ServiceFramework.Tests;

// VSITE: the environment-variable virtual-site provider, as the factory makes it.
public class VirtualSiteProviderTests
{
    [Fact]
    public void EnvVarProviderReadsEachSiteFromItsVariable()
    {
        var id = Guid.NewGuid();
        // The connection string is quoted because it contains a comma and a semicolon.
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T1",
            $"id={id},db_connection=\"Server=127.0.0.1,1433;Database=Site\",svckey=YWJj==,svcname=Broker,customer=acme,instance=i-1");
        var id2 = Guid.NewGuid();
        // This key holds several '=' characters, so the value must keep everything after the first
        // '=' of its pair.
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T1B",
            $"id={id2},db_connection=\"Server=127.0.0.1,1433;Database=Site\",svckey=a=b==c=,svcname=Broker,customer=acme,instance=i-1");
        try
        {
            // Create already parses the variables, which is why a malformed id fails at this call
            // in the next test.
            var provider = VirtualSiteProviderFactory.Create("Broker", VirtualSiteProviderType.EnvVar, null);
            var site = provider.VirtualSites().Single(s => s.VirtualSiteId == id);
            // An '=' inside the service key stays where it was.
            Assert.Equal("a=b==c=", provider.VirtualSites().Single(s => s.VirtualSiteId == id2).ServiceKey);

            // VirtualSiteIds returns the ids as strings.
            Assert.Contains(id.ToString(), provider.VirtualSiteIds("any"));
            Assert.Equal("Server=127.0.0.1,1433;Database=Site", site.SiteDBConnectionString);
            Assert.Equal("YWJj==", site.ServiceKey);
            Assert.Equal("Broker", site.ServiceName);
            Assert.Equal("acme", site.CustomerName);
        }
        finally
        {
            Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T1", null);
            Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T1B", null);
        }
    }

    [Fact]
    public void MalformedSiteIdFailsAndRegistryProviderIsWindowsOnly()
    {
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T2", "id=not-a-guid");
        try
        {
            // With the T2 variable present, creation fails on its non-GUID id.
            Assert.Throws<FormatException>(() => VirtualSiteProviderFactory.Create("Broker", VirtualSiteProviderType.EnvVar, null));
        }
        finally
        {
            Environment.SetEnvironmentVariable("VIRTUAL_SITE_CFG_T2", null);
        }

        // Hklm reads the Windows registry, so elsewhere the factory rejects it; on Windows this
        // case is not checked.
        if (!OperatingSystem.IsWindows())
        {
            Assert.Throws<ArgumentException>(() => VirtualSiteProviderFactory.Create("Broker", VirtualSiteProviderType.Hklm, null));
        }
    }
}
