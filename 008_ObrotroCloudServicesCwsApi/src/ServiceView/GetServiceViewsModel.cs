/*
 * Wraps a list of service view models. The sample holds one GetServiceViewModel.Sample.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class GetServiceViewsModel
    {
        public IList<GetServiceViewModel> Items { get; set; }

        internal static GetServiceViewsModel Sample
        {
            get { return new GetServiceViewsModel() {Items = new List<GetServiceViewModel>() {GetServiceViewModel.Sample}}; }
        }
    }
}
