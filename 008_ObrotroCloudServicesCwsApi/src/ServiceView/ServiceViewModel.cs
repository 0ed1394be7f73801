/*
 * Holds a view name and an array of service names with no validation attributes. The internal
 * sample fills both with a fixed view and four names.
 */
namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class ServiceViewModel
    {
        public string ViewName { get; set; }
        public string[] ServiceNames { get; set; }

        internal static ServiceViewModel Sample
        {
            get
            {
                var sample = new ServiceViewModel();
                sample.ViewName = "default";
                sample.ServiceNames = new[] {"RalveVan", "XenMobile", "ShareFile", "LifecycleManagement"};
                return sample;
            }
        }
    }
}
