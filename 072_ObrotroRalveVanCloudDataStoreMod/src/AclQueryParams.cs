/*
 * Paging settings for ACL queries. The constructor defaults to skipping none, a limit of 100 and
 * an empty SinceIdentity.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class AclQueryParams
    {
        public AclQueryParams()
        {
            Skip = 0;
            Limit = 100;
            SinceIdentity = string.Empty;
        }

        public int Limit { get; set; }
        public int Skip { get; set; }
        public string SinceIdentity { get; set; }
    }
}
