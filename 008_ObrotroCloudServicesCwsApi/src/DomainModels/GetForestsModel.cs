/*
 * Wraps a list of forest models as Items. The sample holds a single forest sample in a new List,
 * so a caller can add to it.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using System.Collections.Generic;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using System.ComponentModel.DataAnnotations;

    public sealed class GetForestsModel
    {
        [Sanitize]
        [Collection]
        public IList<GetForestModel> Items { get; set; }

        internal static GetForestsModel Sample
        {
            get
            {
                return new GetForestsModel()
                {
                    Items = new List<GetForestModel> { GetForestModel.Sample }
                };
            }
        }
    }
}
