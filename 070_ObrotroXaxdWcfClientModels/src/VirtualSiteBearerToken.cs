using System;
using Obrotro.Xaxd.Wcf.Client.Interfaces;

namespace Obrotro.Xaxd.Wcf.Client.Models;

/// <summary>
/// Model to be used when creating a connection for multi-tenancy purposes
/// </summary>
public sealed class VirtualSiteBearerToken : IVirtualSiteBearerToken
{
    /// <summary>
    /// Lazy's default thread-safe mode builds exactly one instance on first access, even under
    /// concurrent callers. All properties are settable on that one shared object, so a change made
    /// by any caller is seen process-wide.
    /// </summary>
    private static readonly Lazy<IVirtualSiteBearerToken> Lazy = new(() => new VirtualSiteBearerToken());

    /// <summary>
    /// Private, so Instance is the only way to obtain a token.
    /// </summary>
    private VirtualSiteBearerToken()
    {
        // AffinityId, MachineId and HeaderName are not assigned here and also start as null.
        Token = null;
        VirtualSiteId = null;
    }

    /// <summary>
    /// A singleton instance of this token object
    /// </summary>
    public static IVirtualSiteBearerToken Instance => Lazy.Value;

    /// <summary>
    /// The bearer token to use in request headers for authentication
    /// </summary>
    public string? Token { get; set; }

    /// <summary>
    /// The site ID to use in request headers for multi-tenancy support in WCF
    /// </summary>
    public string? VirtualSiteId { get; set; }

    /// <summary>
    /// Optional header name and value to use for three-tiered Obrotro Cloud affinity
    /// - The affinity header name and value are provided to the SDK from the Partner application
    /// </summary>
    public string? AffinityId { get; set; }

    /// <summary>
    /// Optional header name and value to use for three-tiered Obrotro Cloud affinity
    /// - The machine header name and value are provided from the Broker Machine REST API
    /// </summary>
    public string? MachineId { get; set; }

    /// <summary>
    /// The HTTP header name to use for the machine affinity value
    /// </summary>
    public string? HeaderName { get; set; }
}
