/*
 * Checks for and writes warning-category messages that always go to the CdfAndAOT destinations.
 * The checks and the writes build the same LogSettings, so a check predicts whether a write at
 * that level would be traced. The checks accept any level, but every write is fixed at
 * Significant. The interpolated overload lets the handler decide whether to capture text before
 * anything is sent. The format overloads forward the format and arguments to logger.Trace
 * unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public static class LoggingSupportWarningMsgExtensions
  {
    internal const FmaLog.SeverityLevel DefaultMsgLevel = FmaLog.SeverityLevel.Significant;

    public static bool IsTracingSupportWarning(this IFmaLog logger)
    {
      // A null logger yields false instead of throwing. Otherwise it uses DefaultMsgLevel, which
      // equals the Significant level that every write below uses.
      return logger != null && IsTracingSupportWarning(logger, DefaultMsgLevel);
    }

    public static bool IsTracingSupportWarning(this IFmaLog logger, FmaLog.SeverityLevel level)
    {
      return logger != null && logger.IsTracing(new FmaLog.LogSettings(FmaLog.Category.Warning, level, FmaLog.LogDestinations.CdfAndAOT));
    }

    /// <summary>
    /// The compiler passes logger to the handler's constructor, so the handler can decide whether
    /// it is Enabled before the interpolation holes are evaluated.
    /// </summary>
    public static void TraceSupportWarning(this IFmaLog logger, [InterpolatedStringHandlerArgument("logger")] Obrotro.Fma.Sdk.Utilities.StringInterpolation.MsgStringHandler builder)
    {
      // When the handler reports disabled, nothing reaches the logger and the captured builder is
      // never converted.
      if (builder.Enabled)
      {
        logger.TraceUnsafe(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), builder.logCapture.ToStringBuilder());
      }
    }

    public static void TraceSupportWarning(this IFmaLog logger, string format)
    {
      logger.Trace(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), format);
    }

    /// <summary>
    /// The generic overloads take up to three arguments without building a params array.
    /// </summary>
    public static void TraceSupportWarning<T0>(this IFmaLog logger, string format, T0 arg0)
    {
      logger.Trace(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), format, arg0);
    }

    public static void TraceSupportWarning<T0, T1>(this IFmaLog logger, string format, T0 arg0, T1 arg1)
    {
      logger.Trace(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), format, arg0, arg1);
    }

    public static void TraceSupportWarning<T0, T1, T2>(this IFmaLog logger, string format, T0 arg0, T1 arg1, T2 arg2)
    {
      logger.Trace(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), format, arg0, arg1, arg2);
    }

    /// <summary>
    /// This is the fallback for four or more arguments, or for an existing object array.
    /// </summary>
    public static void TraceSupportWarning(this IFmaLog logger, string format, params object[] args)
    {
      logger.Trace(new FmaLog.LogSettings(FmaLog.Category.Warning, FmaLog.SeverityLevel.Significant, FmaLog.LogDestinations.CdfAndAOT), format, args);
    }
  }
}
