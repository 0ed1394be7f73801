/*
 * Pairs a list of case results with a separate integer Count.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetCasesResultListModel
    {
        public List<GetCasesResultModel> Result { get; set; }

        public int Count { get; set; }
    }
}
