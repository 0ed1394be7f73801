/*
 * Settable context that Context.InvokeWithAction builds to carry one action.
 */
namespace PluginUtilities.Contexts
{
    public class ProvisioningContext : IProvisioningContext
    {
        public ProvisioningAction Action { get; set; }
    }
}
