/*
 * Wraps a list of view assignments. The internal sample holds a single
 * GetServiceViewAssignmentModel.Sample entry.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class GetServiceViewAssignmentsModel
    {
        public IList<GetServiceViewAssignmentModel> Items { get; set; }

        internal static GetServiceViewAssignmentsModel Sample
        {
            get
            {
                // Both the list and its element are new objects on each read.
                return new GetServiceViewAssignmentsModel()
                {
                    Items = new List<GetServiceViewAssignmentModel>() {GetServiceViewAssignmentModel.Sample}
                };
            }
        }
    }
}
