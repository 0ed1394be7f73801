/*
 * Wraps a list of cases with a separate Count; nothing here ties Count to Result.Count, so the
 * sample sets both by hand.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.CaseServiceModels
{
    public sealed class GetCasesResultListModel
    {
        /// <summary>
        /// Each element is a GetCasesResultModel, which holds its own comment list.
        /// </summary>
        [Sanitize]
        [Collection]
        public List<GetCasesResultModel> Result { get; set; }
        
        public int Count { get; set; }

        public static GetCasesResultListModel Sample
        {
            get
            {
                return new GetCasesResultListModel
                {
                    Result = new List<GetCasesResultModel> { GetCasesResultModel.Sample },
                    Count = 1
                };
            }
        }
    }
}
