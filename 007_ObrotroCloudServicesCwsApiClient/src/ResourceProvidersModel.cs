/*
 * Wraps resource providers in a ResourceProviders sequence rather than Items.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ResourceProvidersModel
    {
        public IEnumerable<ResourceProviderModel> ResourceProviders { get; set; }
    }
}
