/*
 * Lets a type expose its metadata as a dictionary of string keys and values.
 */
using System.Collections.Generic;

namespace Obrotro.Diagnostics.Tracing
{
    public interface IHaveMetadataDictionary
    {
        IDictionary<string, string> GetDictionary();
    }
}
