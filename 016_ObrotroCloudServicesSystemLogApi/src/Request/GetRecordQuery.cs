namespace Obrotro.CloudServices.SystemLog.ApiModels.Request
{
    /// <summary>
    /// used to make a GET call for a specific record id for a customer
    /// </summary>
    public class GetRecordQuery
    {
        /// <summary>
        /// Identifies whose record is fetched; the record id itself is not part of this query.
        /// </summary>
        public string CustomerId { get; set; }

        // Only used for tracing purposes and will be used in support cases only
        public string SessionToken { get; set; }
    }
}
