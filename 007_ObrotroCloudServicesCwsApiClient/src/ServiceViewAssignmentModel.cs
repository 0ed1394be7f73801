/*
 * An assignment pairs a customer id with a view name, the same fields
 * CreateServiceViewAssignmentResultModel returns. GetServiceViewAssignmentsModel wraps several of
 * them under Items.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetServiceViewAssignmentsModel
    {
        public IList<ServiceViewAssignmentModel> Items { get; set; }
    }

    public sealed class ServiceViewAssignmentModel
    {
        public string CustomerId { get; set; }

        public string ViewName { get; set; }
    }
}
