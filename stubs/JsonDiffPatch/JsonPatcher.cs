// Stand-in for JsonDiffPatch.JsonPatcher of the JsonDiffPatch package, which is not served. Only
// the member 049's MockClient calls: Patch applies the operations in order (add, remove, replace,
// move, copy, test) through Microsoft.AspNetCore.JsonPatch to a copy of the target, and hands the
// copy back only when every operation succeeded; a failing one throws JsonPatchException and
// leaves the target as it was.
using Newtonsoft.Json.Linq;

namespace JsonDiffPatch
{
    public class JsonPatcher
    {
        public void Patch(ref JToken target, PatchDocument document)
        {
            var patched = target.DeepClone();
            document.Operations.ApplyTo(patched);
            target = patched;
        }
    }
}
