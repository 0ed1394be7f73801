/*
 * Stores nullable canary and customer-override flags; EffectiveEnabled prefers the override, falls
 * back to canary, else null.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed class CustomerFeatureEnabledDetails
    {
        public bool? CanaryEnabled { get; set; }
        public bool? CustomerOverride { get; set; }
        public bool? EffectiveEnabled => CustomerOverride ?? CanaryEnabled;
    }
}
