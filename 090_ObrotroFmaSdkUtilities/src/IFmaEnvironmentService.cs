namespace Obrotro.Fma.Sdk.Utilities;

/// <summary>
/// Provides FmaEnv Utillities as a service interface
/// </summary>
public interface IFmaEnvironmentService
{
    /// <summary>
    /// At most one of the first two flags is true; IsCloudConnector makes both false.
    /// </summary>
    bool IsCloudDdc { get; }
    bool IsOnPremDdc { get; }
    bool IsCloudConnector { get; }
}
