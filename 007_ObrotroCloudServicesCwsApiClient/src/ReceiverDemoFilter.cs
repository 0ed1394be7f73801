/*
 * Paging filter with a cut-off date kept as a string, a Take count and a NextToken.
 */
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ReceiverDemoFilter
    {
        public string CutOffDate { get; set; }

        public int Take { get; set; }

        public string NextToken { get; set; }
    }
}
