// Missing piece written from its callers (116 CloudVirtualSiteProvider): the virtual site registry
// client's configuration.
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    public sealed class VirtualSiteRegistryClientConfiguration : ClientConfiguration
    {
    }
}
