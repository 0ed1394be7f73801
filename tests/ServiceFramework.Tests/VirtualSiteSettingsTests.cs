/*
 * Checks parsing of DataStoreSettings text, ServiceSettings reading the virtual-site provider type
 * and manager mode from environment variables, and the keys VirtualSiteDBConnectionSettings
 * answers.
 */
using System;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Xunit;

namespace ServiceFramework.Tests;

// VSITE: virtual-site settings read from the environment and the per-site connection settings.
public class VirtualSiteSettingsTests
{
    [Fact]
    public void DataStoreSettingsAreReadFromTheirEnvironmentText()
    {
        // Keys match regardless of case, and the spaces around the comma are trimmed.
        var settings = DataStoreSettings.Parse("URI=http://127.0.0.1:5080/ , ControlPlaneId=cp-1");
        Assert.Equal(new Uri("http://127.0.0.1:5080/"), settings.Uri);
        Assert.Equal("cp-1", settings.ControlPlaneId);
        // With no uri the whole result is null.
        Assert.Null(DataStoreSettings.Parse("controlplaneid=cp-1"));
        // A relative uri throws UriFormatException instead of yielding null.
        Assert.Throws<UriFormatException>(() => DataStoreSettings.Parse("uri=relative/path"));
    }

    [Fact]
    public void ProviderTypeAndManagerModeComeFromTheEnvironment()
    {
        // The lower-case "envvar" maps to VirtualSiteProviderType.EnvVar.
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_PROVIDER", "envvar");
        Environment.SetEnvironmentVariable("VIRTUAL_SITE_MGR_MODE", "ReadFromVirtualSite");

        Assert.Equal(VirtualSiteProviderType.EnvVar, ServiceSettings.Instance.VirtualSiteProviderType);
        Assert.Equal(VirtualSiteManagerMode.ReadFromVirtualSite, ServiceSettings.Instance.VirtualSiteManagerMode);
        // With these values set, virtual sites report enabled.
        Assert.True(ServiceSettings.Instance.VirtualSitesEnabled);
    }

    [Fact]
    public void ConnectionSettingsHoldOnlyTheConnectionStringAndLogins()
    {
        IVirtualSiteDBConnectionSettings settings = new VirtualSiteDBConnectionSettings("Server=127.0.0.1;Database=Site");
        // Key lookup ignores case; SqlLogin gives null even with a default of "x", and any other
        // key throws.
        Assert.Equal("Server=127.0.0.1;Database=Site", settings.GetString("connectionstring", null));
        Assert.Null(settings.GetString("SqlLogin", "x"));
        Assert.Throws<ArgumentOutOfRangeException>(() => settings.GetString("Other", null));
    }
}
