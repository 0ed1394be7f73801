namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Store front state information to store top level state properties
/// </summary>
public class StoreFrontState
{
    /// <summary>
    /// Whether StoreFront has been enabled
    /// </summary>
    public bool Enabled { get; set; }
}
