namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Identifies one group by Oid or Sid, with its own directory target.
    /// </summary>
    public sealed class GroupRequest
    {
        public GroupRequest()
        {
        }

        /// <summary>
        /// This is a DirectoryRequest, not an IDirectoryContext, so it carries provider, forest,
        /// domain, tenant, attributes and query options.
        /// </summary>
        public DirectoryRequest DirectoryContext { get; set; }

        /// <summary>
        /// Group object identifier in the corresponding forest.
        /// Example:
        /// objectGUID = 40CE1D754765CD469F29FF88ECCC63C4
        /// oid = {751DCE40-6547-46CD-9F29 - FF88ECCC63C4}
        /// </summary>
        public string Oid { get; set; }

        /// <summary>
        /// Group security identifier in the corresponding forest.
        /// Example:
        /// objectSid = 0105000000000005150000007CC57A4F1546D4489D73137F51040000
        /// sid = S - 1-5-21-1327706492-743201909-2146265245-1027
        /// </summary>
        public string Sid { get; set; }
    }
}
