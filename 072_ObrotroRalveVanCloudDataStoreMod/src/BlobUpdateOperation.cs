/*
 * Chooses whether a blob tag update adds or removes the given tags.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public enum BlobUpdateOperation
    {
        AddTag,
        RemoveTag
    }
}
