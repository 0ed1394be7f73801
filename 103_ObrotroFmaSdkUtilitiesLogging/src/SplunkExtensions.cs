/*
 * Wraps a logger for Splunk output by using SplunkCapture, or SplunkCaptureIfLambda when a
 * Func<bool> switch is supplied. Every wrapper is given LoggingConfiguration.IsCloudTracing. Some
 * overloads also pass an explicit SplunkLogDestination. The switch delegate is handed to the
 * wrapper and is not invoked here.
 */
using System;
using Obrotro.Fma.Sdk.Utilities.Logging.Internals;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public static class SplunkExtensions
  {
    public static IFmaLog ToSplunk(this IFmaLog logTo)
    {
      return new SplunkCapture(logTo, LoggingConfiguration.IsCloudTracing);
    }

    public static IFmaLog ToSplunk(this IFmaLog logTo, SplunkLogDestination splunkLogDestination)
    {
      return new SplunkCapture(logTo, splunkLogDestination, LoggingConfiguration.IsCloudTracing);
    }

    public static IFmaLog ToSplunk(this IFmaLog logTo, Func<bool> splunkIsEnabled)
    {
      return new SplunkCaptureIfLambda(logTo, splunkIsEnabled, LoggingConfiguration.IsCloudTracing);
    }

    public static IFmaLog ToSplunk(this IFmaLog logTo, Func<bool> splunkIsEnabled, SplunkLogDestination splunkLogDestination)
    {
      return new SplunkCaptureIfLambda(logTo, splunkIsEnabled, splunkLogDestination, LoggingConfiguration.IsCloudTracing);
    }
  }
}
