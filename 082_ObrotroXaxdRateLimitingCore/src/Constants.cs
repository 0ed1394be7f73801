/*
 * Holds shared constants: a cost-related name string and a standard cost value.
 */
namespace Obrotro.Xaxd.RateLimiting.Core
{
    public static class Constants
    {
        public const string ObrotroApiCost = "Obrotro-Api-Cost";
        public const long StandardCost = 1000;
    }
}
