namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Get Server API service (ver 2.0)
    /// </summary>
    public class ApiGetServerResult
    {
        /// <summary>
        /// Server Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Full name of the Server
        /// </summary>
        public string Fqdn { get; set; }

        /// <summary>
        /// Server IP Address
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        public static ApiGetServerResult Sample
        {
            // Name and Fqdn are the same value in this sample.
            get
            {
                return new ApiGetServerResult
                {
                    Name = "ex-dc1.example.com",
                    Fqdn = "ex-dc1.example.com",
                    IpAddress = "192.168.0.1"
                };
            }
        }
    }
}
