/*
 * Adapts an IMockableFmaLog to IFmaLog. Each LogSettings is unpacked into separate category, level
 * and destination values before forwarding, so the inner object deals with plain arguments instead
 * of the settings struct.
 */
namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public sealed class MockableFmaLog : IFmaLog
  {
    private readonly IMockableFmaLog mockableFmaLog;

    public MockableFmaLog(IMockableFmaLog mockableFmaLog)
    {
      // The argument is not checked for null; a null only fails when a member is first used.
      this.mockableFmaLog = mockableFmaLog;
    }

    public IFmaLog LoggerWithoutExtensions
    {
      get
      {
        // When the inner object reports no unwrapped logger, this adapter stands in as its own.
        return mockableFmaLog.LoggerWithoutExtensions ?? this;
      }
    }

    public void Trace(FmaLog.LogSettings logSettings, IFmaLogInfo logInfo)
    {
      mockableFmaLog.Trace(logSettings.Category, logSettings.Level, logSettings.LogDestination, logInfo);
    }

    public bool IsTracing(FmaLog.LogSettings logSettings)
    {
      return mockableFmaLog.IsTracing(logSettings.Category, logSettings.Level, logSettings.LogDestination);
    }

    public bool IsLogging(System.Type type)
    {
      return mockableFmaLog.IsLogging(type);
    }
  }
}
