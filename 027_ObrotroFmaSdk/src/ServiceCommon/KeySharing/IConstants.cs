#nullable enable

namespace Obrotro.Fma.Sdk.ServiceCommon.KeySharing;

/// <summary>
/// Interface of general constants relevant to key sharing.
///      * Peer API version constants KeySharingApiMinVersion and KeySharingApiMaxVersion.
///      * The service type name marker for key sharing service.
/// </summary>
public interface IConstants
{
    /// <summary>
    /// The service type identifier of the key sharing service.
    /// </summary>
    string ServiceType { get; }

    /// <summary>
    /// The minimum downlevel version that we are prepared to work with. Inclusive.
    /// </summary>
    int KeySharingApiMinVersion { get; }

    /// <summary>
    /// The maximum uplevel version that we are prepared to work with. Inclusive.
    /// </summary>
    int KeySharingApiMaxVersion { get; }
}
