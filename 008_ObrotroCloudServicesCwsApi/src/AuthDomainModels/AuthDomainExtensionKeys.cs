/*
 * Names the Extensions dictionary key used for ObviNexExtensions values.
 */
namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class AuthDomainExtensionKeys
    {
        public const string ObviNex = "obvinex";
    }
}
