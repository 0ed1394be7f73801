/*
 * Describes a named view and the service names it contains. The name is marked with Identifier,
 * and the array with Collection, both alongside Sanitize.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class GetServiceViewModel
    {
        [Sanitize]
        [Identifier]
        public string ViewName { get; set; }

        [Sanitize]
        [Collection]
        public string[] ServiceNames { get; set; }

        internal static GetServiceViewModel Sample
        {
            get
            {
                // The properties are set one after another on a new instance. The sample names
                // four services under the view "default".
                var sample = new GetServiceViewModel();
                sample.ViewName = "default";
                sample.ServiceNames = new[] {"RalveVan", "XenMobile", "ShareFile", "LifecycleManagement"};
                return sample;
            }
        }
    }
}
