/*
 * Plain settable holder for four string values; nothing here validates or requires any of them.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class AutoOnboardingCustomerCreateModel
    {
        public string Geo { get; set; }
        public string OrgId { get; set; }
        public string PersonId { get; set; }
        public string AcceptedTermsOfServiceVersion { get; set; }
    }
}
