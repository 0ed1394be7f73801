/*
 * Returns the customer id and view name of a created view assignment as plain strings, plus an
 * internal sample.
 */
namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class CreateServiceViewAssignmentResultModel
    {
        public string CustomerId { get; set; }

        public string ViewName { get; set; }

        internal static CreateServiceViewAssignmentResultModel Sample
        {
            get
            {
                // The values are fixed example strings, and each read builds a new instance.
                return new CreateServiceViewAssignmentResultModel
                {
                    CustomerId = "customer",
                    ViewName = "default"
                };
            }
        }
    }
}
