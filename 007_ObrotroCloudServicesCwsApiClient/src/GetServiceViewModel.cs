/*
 * A service view is a name with the service names it holds; GetServiceViewsModel wraps several of
 * them under Items.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetServiceViewsModel
    {
        public IList<GetServiceViewModel> Items { get; set; }
    }

    public sealed class GetServiceViewModel
    {
        public string ViewName { get; set; }

        public string[] ServiceNames { get; set; }
    }
}
