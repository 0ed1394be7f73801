/*
 * Wraps a redirect URL. There is no parameterless constructor, so a value must be passed in at
 * construction.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class UrlValidationModel
    {
        public UrlValidationModel(string redirectUrl)
        {
            this.RedirectUrl = redirectUrl;
        }

        public string RedirectUrl { get; set; }
    }
}
