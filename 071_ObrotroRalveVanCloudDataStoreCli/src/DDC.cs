using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// One controller entry, keyed by name inside a DDCList.
    /// </summary>
    public class DDC
    {
        public string BuildName { get; set; }
        public string HostName { get; set; }
        /// <summary>
        /// IP address of the DDC. Can be IPv4 or IPv6.
        /// </summary>
        public string Ip { get; set; }
        public List<string> Services { get; set; }
    }
}
