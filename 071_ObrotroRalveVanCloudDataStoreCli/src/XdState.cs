using System.Diagnostics.CodeAnalysis;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Contains properties that are part of the service data store state, but do not belong
/// to a specific object.
/// </summary>
[SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "JSON deserialization requires property setter")]
public sealed class XdState
{
    /// <summary>
    /// Netscaler Gateway configuration information.
    /// </summary>
    public NetscalerGatewayConfiguration NetscalerGateway { get; set; }

    /// <summary>
    /// StoreFront state
    /// </summary>
    public StoreFrontState StoreFront { get; set; }

    /// <summary>
    /// Studio user Username
    /// </summary>
    [Newtonsoft.Json.JsonProperty("studioUserUsername")]
    public string StudioUserUsername { get; set; }

    /// <summary>
    /// Studio user Password
    /// </summary>
    [Newtonsoft.Json.JsonProperty("studioUserPassword")]
    public string StudioUserPassword { get; set; }

    /// <summary>
    /// Full Admin Username
    /// </summary>
    public string xdFullAdminUsername { get; set; }

    /// <summary>
    /// Full Admin UPassword
    /// </summary>
    public string xdFullAdminPassword { get; set; }
}
