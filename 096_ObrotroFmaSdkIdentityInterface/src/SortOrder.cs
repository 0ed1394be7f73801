/*
 * Sort direction choice; None, value zero, is the default.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum SortOrder
    {
        None,
        Ascending,
        Descending
    }
}
