/*
 * Lists domain configurations alongside forest names given as strings in FailedForests.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class GetDomainConfigurationsResultModel
    {
        public IEnumerable<GetDomainConfigurationModel> Domains { get; set; }

        public IEnumerable<string> FailedForests { get; set; }

        /// <summary>
        /// Returns a new result holding one sample domain, with FailedForests left null.
        /// </summary>
        internal static GetDomainConfigurationsResultModel Sample
        {
            get
            {
                var result = new GetDomainConfigurationsResultModel();
                result.Domains = new[] { GetDomainConfigurationModel.Sample };
                return result;
            }
        }
    }
}
