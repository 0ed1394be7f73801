/*
 * Wraps a sequence of resource provider models under one property marked with Sanitize.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class ResourceProvidersModel
    {
        [Sanitize]
        public IEnumerable<ResourceProviderModel> ResourceProviders { get; set; }

        internal static ResourceProvidersModel Sample
        {
            get
            {
                // The list holds one ResourceProviderModel.Sample, which is built anew on each
                // read.
                return new ResourceProvidersModel()
                {
                    ResourceProviders = new List<ResourceProviderModel>() {ResourceProviderModel.Sample}
                };
            }
        }
    }

}
