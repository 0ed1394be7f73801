    /*
     * A consent party that also carries a nested ConsentBase for its admin.
     */
    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent
    {
        public sealed class ConsentConsenter : ConsentBase
        {
            public ConsentBase Admin { get; set; }
        }
    }
