    /*
     * A consent party that adds a logo URL string to ConsentBase.
     */
    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent
    {
        public sealed class ConsentVendor : ConsentBase
        {
            public string LogoUrl { get; set; }
        }
    }
