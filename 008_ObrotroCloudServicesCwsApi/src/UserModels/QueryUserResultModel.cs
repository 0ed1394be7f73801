/*
 * Returns user search results in a list that starts empty, so a new instance serializes an empty
 * Results rather than null.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    public class QueryUserResultModel
    {
        [Sanitize]
        [ApiModels.Validation.Collection]
        public IList<UniversalClaimsUserResultModel> Results { get; set; } = new List<UniversalClaimsUserResultModel>();

        /// <summary>
        /// Lists the other model's Sample twice to show a result with several entries.
        /// </summary>
        internal static QueryUserResultModel Sample
        {
            get
            {
                return new QueryUserResultModel
                {
                    Results = new List<UniversalClaimsUserResultModel>
                    {
                        UniversalClaimsUserResultModel.Sample,
                        UniversalClaimsUserResultModel.Sample
                    }
                };
            }
        }
    }
}
