/*
 * Plain ICacheExSettings implementation carrying a connection string and a time-to-live in
 * minutes.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class CacheExSettings : ICacheExSettings
    {
        public string ConnectionString { get; set; }
        public int TimeToLiveInMinutes { get; set; }
    }
}
