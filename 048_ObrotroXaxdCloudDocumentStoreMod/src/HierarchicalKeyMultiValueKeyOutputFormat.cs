/*
 * Lists four output shapes with explicit values; Full is the zero default.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    public enum HierarchicalKeyMultiValueKeyOutputFormat
    {
        Full = 0,

        PartialMetadata = 1,

        OnlyData = 2,

        ListWithRelativeValues = 3,
    }
}
