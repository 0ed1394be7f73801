/*
 * Paging settings for tag queries, defaulting to skip 0 and a limit of 100.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class TagQueryParams
    {

        public TagQueryParams()
        {
            Skip = 0;
            Limit = 100;
        }

        public int Limit { get; set; }
        public int Skip { get; set; }
    }
}
