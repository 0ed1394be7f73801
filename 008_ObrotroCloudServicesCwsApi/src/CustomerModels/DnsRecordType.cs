namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    /// <summary>
    /// DNS record type
    /// </summary>
    public enum DnsRecordType
    {
        /// <summary>
        /// IPv4 address record.
        /// </summary>
        A,

        /// <summary>
        /// IPv6 address record.
        /// </summary>
        AAAA,

        /// <summary>
        /// Canonical name record.
        /// </summary>
        CNAME
    }
}
