using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    /// <summary>The virtual site registry client's configuration.</summary>
    public sealed class VirtualSiteRegistryClientConfiguration : ClientConfiguration
    {
    }
}
