/*
 * A cleanup result holding a NextToken and a list of error strings.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ReceiverDemoCleanupResultModel
    {
        public string NextToken { get; set; }

        public IList<string> Errors { get; set; }
    }
}
