/*
 * Supplies the known control plane names as a plain string array.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client.Factory
{
    public interface IControlPlanes
    {
        string[] GetNames();
    }
}
