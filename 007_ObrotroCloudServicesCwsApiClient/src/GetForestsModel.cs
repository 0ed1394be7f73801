/*
 * Wraps forest entries under a single Items list.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetForestsModel
    {
        public IList<GetForestModel> Items { get; set; }
    }
}
