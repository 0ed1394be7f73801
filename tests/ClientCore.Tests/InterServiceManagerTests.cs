/*
 * Checks that IsmSettings.Parse reads comma-separated key=value pairs. The type value is matched
 * regardless of case, so "ismcloudtrust" gives IsmCloudTrust. refreshSeconds sets
 * RefreshPeriodSeconds, an unknown key is ignored, and a setting not given keeps its default. A
 * type name that is not recognised throws ArgumentException.
 */
using System;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>The inter-service manager's settings.</summary>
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
    }
}
