/*
 * Holds a customer id and a view name as plain strings, with no validation attributes on either.
 */
namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class ServiceViewAssignmentModel
    {
        public string CustomerId { get; set; }

        public string ViewName { get; set; }

        internal static CreateServiceViewAssignmentResultModel Sample
        {
            get
            {
                return new CreateServiceViewAssignmentResultModel
                {
                    CustomerId = "customer",
                    ViewName = "default"
                };
            }
        }
    }
}
