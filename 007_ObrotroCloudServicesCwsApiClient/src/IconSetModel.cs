/*
 * Holds a standard and a high-resolution icon value, both as strings.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class IconSetModel
    {
        public string Standard { get; set; }

        public string HiRes { get; set; }
    }
}
