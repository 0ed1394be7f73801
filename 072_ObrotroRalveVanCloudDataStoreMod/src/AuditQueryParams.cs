/*
 * Audit query settings. By default SinceEpoch is 0 and at most 100 entries are requested.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class AuditQueryParams
    {
        public AuditQueryParams()
        {
            SinceEpoch = 0;
            Limit = 100;
        }

        public int Limit { get; set; }
        public long SinceEpoch { get; set; }
    }
}
