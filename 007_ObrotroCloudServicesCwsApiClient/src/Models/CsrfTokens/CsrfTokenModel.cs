/*
 * Carries a single CSRF token string.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.CsrfTokens
{
    public sealed class CsrfTokenModel
    {
        public string Token { get; set; }
    }

}
