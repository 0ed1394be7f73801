/*
 * Site link model: core AD identity fields plus cost, three replication flags and a Sites string
 * array.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    public class ApiGetSiteLink : AdBaseCoreObject
        {
            public int Cost { get; set; }

            public bool DataCompressionEnabled { get; set; }

            public bool NotificationEnabled { get; set; }

            public bool ReciprocalReplicationEnabled { get; set; }

            public string[] Sites { get; set; }
        }
}
