using System;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Wcf.Client.Core;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>The inter-service manager's settings and the site header its calls carry.</summary>
    public class InterServiceManagerTests
    {
        [Fact]
        public void Settings_ParseTypeAndPeriods_KeepingDefaultsForTheRest()
        {
            var settings = IsmSettings.Parse("type=ismcloudtrust,refreshSeconds=60,unknown=1");

            Assert.Equal(InterServiceManagerType.IsmCloudTrust, settings.IsmType);
            Assert.Equal(60, settings.RefreshPeriodSeconds);
            Assert.Equal(IsmConstants.DefaultInitialRefreshSeconds, settings.InitialRefreshPeriodSeconds);
            Assert.Throws<ArgumentException>(() => IsmSettings.Parse("type=Nonsense"));
        }

        [Fact]
        public void LegacyManager_SendsTheSiteIdWhereTheServicesReadIt()
        {
            var site = Guid.NewGuid();
            using var ism = new InterServiceManager("S-1-5-21-1-2-3-1000", FmaNullLog.Instance, () => false, site, null,
                TimeSpan.FromMinutes(2), TimeSpan.FromSeconds(20), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(5));

            Assert.Equal(AddVirtualSiteIdHeaderEndpointBehavior.VirtualSiteIdHeaderName, ism.VirtualSiteIdHeader.Name);
            Assert.Equal(AddVirtualSiteIdHeaderEndpointBehavior.VirtualSiteIdHeaderNamespace, ism.VirtualSiteIdHeader.Namespace);
            Assert.Equal(InterServiceManagerType.IsmLegacy, ism.IsmType);
        }
    }
}
