/*
 * A user's session entry with an Active flag, an integer Ttl and an unsigned 64-bit CreatedTime.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class UserSessionsResultModel
    {
        public string UserId { get; set; }

        public string Session { get; set; }

        public bool Active { get; set; }

        public int Ttl { get; set; }

        public ulong CreatedTime { get; set; }
    }
}
