/*
 * Enumerates the two license models: CCU and UD.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public enum LicenseModel
    {
        CCU,
        UD
    }
}
