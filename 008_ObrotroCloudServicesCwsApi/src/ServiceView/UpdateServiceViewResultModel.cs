/*
 * Returns an updated view's name and service names. The name is marked with Sanitize and
 * Identifier, and the array with Sanitize and Collection.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class UpdateServiceViewResultModel
    {
        [Sanitize]
        [Identifier]
        public string ViewName { get; set; }

        [Sanitize]
        [Collection]
        public string[] ServiceNames { get; set; }

        internal static UpdateServiceViewResultModel Sample
        {
            get
            {
                // The sample uses the same view name and four service names as the other service
                // view samples.
                var sample = new UpdateServiceViewResultModel();
                sample.ViewName = "default";
                sample.ServiceNames = new[] {"RalveVan", "XenMobile", "ShareFile", "LifecycleManagement"};
                return sample;
            }
        }
    }
}
