/*
 * Holds an array of capability names as plain strings, with a public example instance listing
 * three of them.
 */
namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class ResourceProviderCapabilities
    {
        public string[] Capabilities { get; set; }

        public static ResourceProviderCapabilities Sample
        {
            get
            {
                var sample = new ResourceProviderCapabilities();
                // The array is assigned after construction. Any instance built without this getter
                // keeps Capabilities null.
                sample.Capabilities = new[]
                {
                    "ProvidesConnectors",
                    "ProvidesFeeds",
                    "ProvidesAuthenticationDevices"
                };
                return sample;
            }
        }
    }
}
