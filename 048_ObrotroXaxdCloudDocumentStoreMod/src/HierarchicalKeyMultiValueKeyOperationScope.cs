/*
 * Picks what a QueryParamsBase operation targets; its default zero value is Key.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    public enum HierarchicalKeyMultiValueKeyOperationScope
    {
        Key = 0,
        Attachment = 1,
        Audit = 2,
        Secret = 3,
        SingleKeyWithMultiValue = 4,
    }
}
