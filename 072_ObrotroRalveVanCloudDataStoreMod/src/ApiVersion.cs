/*
 * Two API versions. Latest is an alias sharing V1_1's value, 1.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public enum ApiVersion
    {
        V1_0 = 0,
        V1_1,
        Latest = V1_1,
    }
}
