/*
 * Wraps a sequence of FTU step models under one Steps property marked with Sanitize.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class ResourceProviderFtuDetailsModel
    {
        [Sanitize]
        public IEnumerable<ResourceProviderFtuStepModel> Steps { get; set; }
    }
}
