/*
 * Enumerates the four product codes: CVADS, VADS, VAS and VDS.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public enum ProductCode
    {
        CVADS,
        VADS,
        VAS,
        VDS
    }
}
