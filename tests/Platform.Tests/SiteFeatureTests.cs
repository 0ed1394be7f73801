/*
 * Checks that toggle names parse to SiteFeature values whatever their case and surrounding spaces,
 * with unknown or empty names giving Unknown. Also checks that FeatureChecker reports each change
 * in a feature's state once.
 */
using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities.Service;
using Xunit;

namespace Platform.Tests
{
    public class SiteFeatureTests
    {
        [Theory]
        [InlineData("ACL", SiteFeature.ACL)]
        [InlineData("  bulkccuserapisareenabled ", SiteFeature.BulkCcUserApisAreEnabled)]
        [InlineData("HybridConnectivityServicesAuth", SiteFeature.HybridConnectivityServicesAuth)]
        [InlineData("NoSuchToggle", SiteFeature.Unknown)]
        [InlineData("", SiteFeature.Unknown)]
        public void ToggleStringsParseToSiteFeatures(string toggle, SiteFeature expected)
        {
            Assert.Equal(expected, SiteFeatureUtilities.StringToSiteFeature(toggle));
        }

        [Fact]
        public void FeatureCheckerReportsEachFlipOnce()
        {
            var state = new Dictionary<SiteFeature, bool> { [SiteFeature.ACL] = true, [SiteFeature.CccCacheRefreshPf] = false };
            // The checker reads each listed feature through the delegate, which here looks in the
            // dictionary the test edits.
            var checker = new FeatureChecker(state.Keys, feature => state[feature]);

            checker.Initialize("test: ");
            // Initialize records the current states, so a check with nothing changed is false.
            Assert.False(checker.AnyChange());

            state[SiteFeature.CccCacheRefreshPf] = true;
            Assert.True(checker.AnyChange());
            // The previous call already reported the flip, so the unchanged state now gives false.
            Assert.False(checker.AnyChange());
        }
    }
}
