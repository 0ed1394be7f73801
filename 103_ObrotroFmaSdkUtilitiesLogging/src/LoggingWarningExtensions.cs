/*
 * Checks for and writes warning-category messages whose LogSettings carry only category and level,
 * with no destination given. Each write comes in a pair: one overload takes an explicit level, and
 * its twin uses DefaultWarningLevel (Urgent). Interpolated overloads pass the handler the logger,
 * and the level when one is given. Text is forwarded only when the handler reports Enabled.
 * Composite-format overloads hand the format and arguments straight to logger.Trace, with one to
 * three typed arguments or a params array.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public static class LoggingWarningExtensions
  {
    /// <summary>
    /// This level is used by every overload without a level parameter and by the parameterless
    /// check.
    /// </summary>
    internal const FmaLog.SeverityLevel DefaultWarningLevel = FmaLog.SeverityLevel.Urgent;

    public static bool IsTracingWarning(this IFmaLog logger)
    {
      return logger != null && IsTracingWarning(logger, DefaultWarningLevel);
    }

    public static bool IsTracingWarning(this IFmaLog logger, FmaLog.SeverityLevel level)
    {
      // It uses the two-argument LogSettings constructor, so the check covers whatever destination
      // that constructor implies, not the CdfAndAOT destination used for support warnings.
      return logger != null && logger.IsTracing(new FmaLog.LogSettings(FmaLog.Category.Warning, level));
    }

    /// <summary>
    /// The handler receives both logger and level, so its Enabled decision is made for the same
    /// level the message is then written at.
    /// </summary>
    public static void TraceWarning(this IFmaLog logger, FmaLog.SeverityLevel level, [InterpolatedStringHandlerArgument("logger", "level")] Obrotro.Fma.Sdk.Utilities.StringInterpolation.MsgStringHandler builder)
    {
      if (builder.Enabled)
      {
        logger.TraceUnsafe(new FmaLog.LogSettings(FmaLog.Category.Warning, level), builder.logCapture.ToStringBuilder());
      }
    }

    /// <summary>
    /// The handler receives only logger, while the message is written at DefaultWarningLevel.
    /// </summary>
    public static void TraceWarning(this IFmaLog logger, [InterpolatedStringHandlerArgument("logger")] Obrotro.Fma.Sdk.Utilities.StringInterpolation.MsgStringHandler builder)
    {
      if (builder.Enabled)
      {
        logger.TraceUnsafe(new FmaLog.LogSettings(FmaLog.Category.Warning, DefaultWarningLevel), builder.logCapture.ToStringBuilder());
      }
    }

    /// <summary>
    /// StringSyntax marks format as a composite format string, so editors and analyzers can check
    /// its placeholders.
    /// </summary>
    public static void TraceWarning(this IFmaLog logger, FmaLog.SeverityLevel level, [StringSyntax("CompositeFormat")] string format)
    {
      logger.Trace(FmaLog.Category.Warning, level, format);
    }

    public static void TraceWarning(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format)
    {
      logger.Trace(FmaLog.Category.Warning, DefaultWarningLevel, format);
    }

    public static void TraceWarning<T0>(this IFmaLog logger, FmaLog.SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0)
    {
      logger.Trace(FmaLog.Category.Warning, level, format, arg0);
    }

    public static void TraceWarning<T0>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0)
    {
      logger.Trace(FmaLog.Category.Warning, DefaultWarningLevel, format, arg0);
    }

    public static void TraceWarning<T0, T1>(this IFmaLog logger, FmaLog.SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
    {
      logger.Trace(FmaLog.Category.Warning, level, format, arg0, arg1);
    }

    public static void TraceWarning<T0, T1>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
    {
      logger.Trace(FmaLog.Category.Warning, DefaultWarningLevel, format, arg0, arg1);
    }

    public static void TraceWarning<T0, T1, T2>(this IFmaLog logger, FmaLog.SeverityLevel level, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
    {
      logger.Trace(FmaLog.Category.Warning, level, format, arg0, arg1, arg2);
    }

    public static void TraceWarning<T0, T1, T2>(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
    {
      logger.Trace(FmaLog.Category.Warning, DefaultWarningLevel, format, arg0, arg1, arg2);
    }

    /// <summary>
    /// The params overloads cover more than three arguments. For example,
    /// TraceWarning("{0}{1}{2}{3}", a, b, c, d) binds here with args holding four elements.
    /// </summary>
    public static void TraceWarning(this IFmaLog logger, FmaLog.SeverityLevel level, [StringSyntax("CompositeFormat")] string format, params object[] args)
    {
      logger.Trace(FmaLog.Category.Warning, level, format, args);
    }

    public static void TraceWarning(this IFmaLog logger, [StringSyntax("CompositeFormat")] string format, params object[] args)
    {
      logger.Trace(FmaLog.Category.Warning, DefaultWarningLevel, format, args);
    }
  }
}
