/*
 * Carries one icon URL string, marked with Sanitize and UrlDataType. A static Sample property
 * builds an instance with a fixed example URL.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.Offerings
{
    public sealed class GetIconModel
    {
        [Sanitize]
        [UrlDataType]
        public string Url { get; set; }

        public static GetIconModel Sample
        {
            get
            {
                // Each read of Sample builds a new object, so changing one sample does not affect
                // later reads.
                return new GetIconModel()
                {
                    Url = "https://cws-eastus-release-a.service.example/obrotro/offerings/BrowserService/browser-1/icon/2c1542451d02dc8aae9cb948bea6e821/HiRes"
                };
            }
        }
    }


}
