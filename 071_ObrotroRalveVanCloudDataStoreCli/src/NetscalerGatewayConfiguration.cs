using System.Diagnostics.CodeAnalysis;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
///     Netscaler gateway configuration
/// </summary>
[SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "JSON deserialization requires property setter")]
public sealed class NetscalerGatewayConfiguration
{
    /// <summary>
    ///     Is Gateway feature Enabled
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    ///     Is cloud netscaler gateway
    /// </summary>
    public bool CloudHosted { get; set; }

    /// <summary>
    ///     NSGateway base url
    /// </summary>
    public string NetscalerGatewayUrl { get; set; }

    /// <summary>
    ///     indicates whether session reliability is enabled through gateway
    /// </summary>
    public bool SessionReliability { get; set; }

    /// <summary>
    ///     String representation of NetscalerGatewayConfiguration
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
         // The gateway URL is included, so this text can be logged; no credential fields exist on
         // this type.
         return  $"Enabled: {Enabled}, " +
                 $"CloudHosted: {CloudHosted}, " +
                 $"NetscalerGatewayUrl: {NetscalerGatewayUrl}, " +
                 $"SessionReliability: {SessionReliability}";
    }
}
