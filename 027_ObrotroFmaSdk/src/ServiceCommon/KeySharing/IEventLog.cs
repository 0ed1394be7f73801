#nullable enable

namespace Obrotro.Fma.Sdk.ServiceCommon.KeySharing;

/// <summary>
/// Defines an interface for a service to log key sharing events.
/// </summary>
public interface IEventLog
{
    /// <summary>
    /// Event log for failures to update key shared between services.
    /// </summary>
    void RaiseKeyUpdateError(string message);

    /// <summary>
    /// Event log for failures to de-/encrypt key shared between services.
    /// </summary>
    void RaiseEncryptionError(string message);

    /// <summary>
    /// Event log for failures to validate or deserialise decrypted key shared between services.
    /// </summary>
    void RaiseSecurityKeysDataInvalid(string message);

    /// <summary>
    /// Event log for invalid key shared between services.
    /// </summary>
    void RaiseSecurityKeyInvalid(string keyGuid, string message);
}
