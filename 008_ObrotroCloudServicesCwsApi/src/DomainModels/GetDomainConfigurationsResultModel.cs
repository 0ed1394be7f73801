/*
 * Pairs a sequence of domain configurations with a sequence of forest names listed as failed.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using System.Collections.Generic;
    using Obrotro.CloudServices.ApiModels.Sanitize;

    public class GetDomainConfigurationsResultModel
    {
        [Sanitize]
        public IEnumerable<GetDomainConfigurationModel> Domains { get; set; }

        [Sanitize]
        public IEnumerable<string> FailedForests { get; set; }
    
        internal static GetDomainConfigurationsResultModel Sample
        {
            get
            {
                // The sample fills Domains with one domain sample and leaves FailedForests null.
                GetDomainConfigurationsResultModel s = new GetDomainConfigurationsResultModel();
                s.Domains = new[] { GetDomainConfigurationModel.Sample };
                return s;
            }
        }
    }
}
