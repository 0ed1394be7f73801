/*
 * A mutable pair of a feature and its last polled state, updated in place by FeatureChecker.
 */
namespace Obrotro.Fma.Sdk.Utilities.Service
{
    internal class ToggleInfo
    {
        internal SiteFeature Feature;
        internal bool State;
    }
}
