namespace Obrotro.Fma.Sdk.Utilities;

/// <summary>
/// FmaEnvironmentService that provides the same functionality as the static class
/// </summary>
public sealed class FmaEnvironmentService : IFmaEnvironmentService
{
    /// <summary>
    /// Connector machines are neither cloud nor on-premises controllers; both flags are false
    /// there.
    /// </summary>
    public bool IsCloudDdc => FmaEnv.IsCloud && !IsCloudConnector;

    public bool IsOnPremDdc => FmaEnv.IsOnPrem && !IsCloudConnector;

    public bool IsCloudConnector => FmaEnv.IsRunningOnCloudConnector;

    public FmaEnvironmentService() { }
}
