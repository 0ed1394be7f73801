/*
 * Holds one customer's view assignment as a customer id and a view name, with no validation
 * attributes.
 */
namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class GetServiceViewAssignmentModel
    {
        public string CustomerId { get; set; }

        public string ViewName { get; set; }

        internal static GetServiceViewAssignmentModel Sample
        {
            get
            {
                // This internal sample is reused by GetServiceViewAssignmentsModel.Sample.
                return new GetServiceViewAssignmentModel
                {
                    CustomerId = "customer",
                    ViewName = "default"
                };
            }
        }
    }
}
