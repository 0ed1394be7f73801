/*
 * Associates a principal and its Sub value with a locale string.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.AdminLocale
{
    public sealed class AdminLocaleModel
    {
        public string Principal { get; set; }

        public string Sub { get; set; }

        public string Locale { get; set; }
    }

}
