/*
 * Four fixed texts, each spelled exactly as its constant's name, so a status read back can be
 * matched against these fields with an ordinal string comparison.
 */
namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>Internal-status values written under <see cref="MetadataName.InternalStatusMetadataName"/>.</summary>
    public static class MetadataValue
    {
        public const string ObjectAlreadyExists = "ObjectAlreadyExists";
        public const string ObjectNotFound = "ObjectNotFound";
        public const string RequiredHeaderMissing = "RequiredHeaderMissing";
        public const string ResourceNotFound = "ResourceNotFound";
    }
}
