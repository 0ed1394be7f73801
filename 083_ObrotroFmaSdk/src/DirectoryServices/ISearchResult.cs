/*
 * One search hit, exposing only the properties the search returned.
 */
namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface ISearchResult
    {
        IResultPropertyCollection Properties { get; }
    }
}
