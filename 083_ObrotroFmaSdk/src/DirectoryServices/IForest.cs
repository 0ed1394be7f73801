/*
 * A forest, exposed by name, from which a global catalog can be located for searches.
 */
namespace Obrotro.Fma.Sdk.DirectoryServices
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    public interface IForest
    {
        string Name { get; }

        IGlobalCatalog FindGlobalCatalog();
    }
}
