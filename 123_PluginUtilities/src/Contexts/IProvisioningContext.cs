/*
 * Read-only action that Context stores per async flow and IsCurrentAction compares.
 */
namespace PluginUtilities.Contexts
{
    public interface IProvisioningContext
    {
        ProvisioningAction Action { get;  }
    }
}
