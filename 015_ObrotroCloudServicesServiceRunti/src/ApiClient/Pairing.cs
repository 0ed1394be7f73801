using System.Collections.Generic;

namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// Short form for a name/value pair, such as a query parameter.
    /// </summary>
    public static class Pairing
    {
        public static KeyValuePair<string, string> Of(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }
    }
}
