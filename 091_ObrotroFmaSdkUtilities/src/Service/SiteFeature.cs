namespace Obrotro.Fma.Sdk.Utilities.Service
{
    /// <summary>
    /// Site feature toggles. Member names are the toggle strings that
    /// <see cref="SiteFeatureUtilities.StringToSiteFeature"/> parses; Unknown stands for any name
    /// that matches none.
    /// </summary>
    public enum SiteFeature
    {
        Unknown,
        ACL,
        BulkCcMachineApisAreEnabled,
        BulkCcUserApisAreEnabled,
        CccCacheRefreshPf,
        HybridConnectivityServicesAuth
    }
}
