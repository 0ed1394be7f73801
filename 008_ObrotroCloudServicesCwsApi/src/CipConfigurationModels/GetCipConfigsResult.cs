/*
 * Carries a sequence of CipConfigModel items with a NextToken string; Sample holds one
 * CipConfigModel.Sample and an empty token.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.CipConfigurationModels
{
    public sealed class GetCipConfigsResult
    {
        public IEnumerable<CipConfigModel> Items { get; set; }

        public string NextToken { get; set; }

        public static GetCipConfigsResult Sample
        {
            get
            {
                var s = new GetCipConfigsResult();
                s.Items = new[] { CipConfigModel.Sample };
                s.NextToken = string.Empty;
                return s;
            }
        }
    }
}
