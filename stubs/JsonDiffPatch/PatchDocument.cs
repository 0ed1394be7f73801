// Stand-in for JsonDiffPatch.PatchDocument of the JsonDiffPatch package, which is not served. Only
// the member 049's MockClient calls: Parse reads an RFC 6902 JSON Patch document (an array of
// operations) with Microsoft.AspNetCore.JsonPatch.
using Microsoft.AspNetCore.JsonPatch;
using Newtonsoft.Json;

namespace JsonDiffPatch
{
    public sealed class PatchDocument
    {
        private PatchDocument(JsonPatchDocument operations)
        {
            Operations = operations;
        }

        internal JsonPatchDocument Operations { get; }

        public static PatchDocument Parse(string jsondocument)
        {
            return new PatchDocument(JsonConvert.DeserializeObject<JsonPatchDocument>(jsondocument));
        }
    }
}
