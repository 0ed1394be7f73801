using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Contains values and optional conditions for partially updating the service data store state
/// </summary>
public class XdStatePatch
{
    /// <summary>
    /// A collection of key objects and their value objects to patch. If using the "wildcard" character for key, it just means we're dealing with a nested sub-property
    /// </summary>
    public IDictionary<string, object> Values { get; set; }

    /// <summary>
    /// The JSONLogic expression to evaluate as a pre-condition to patching the values. Set to null for unconditional patching.
    /// </summary>
    public string Conditions { get; set; }
}
