/*
 * Builds decorator loggers that attach extra data to messages before passing them on to logTo.
 * Each method returns a new wrapper or the original logger, and logTo is never modified. The
 * collection-based methods return logTo unchanged when given null or empty input. The
 * single-property, single-mapping and line-info methods always wrap. An optional IPropertyMapper
 * is passed through to the mapping wrapper as given, including null.
 */
using Obrotro.Fma.Sdk.Utilities.Logging.Internals;
using Obrotro.Fma.Sdk.Utilities.Logging.Mapper;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public static class PropertyExtensions
  {
    /// <summary>
    /// When callers omit these arguments, the compiler fills in the call site's line, member name
    /// and file path. Passing values explicitly overrides them.
    /// </summary>
    public static IFmaLog WithLineInfo(this IFmaLog logTo, [CallerLineNumber] int line = 0, [CallerMemberName] string method = "", [CallerFilePath] string file = "")
    {
      return new LineInfoCapture(logTo, line, method, file);
    }

    public static IFmaLog WithProperties(this IFmaLog logTo, IReadOnlyCollection<KeyValuePair<string, object>> traceProperties)
    {
      // Both null and a zero count skip the wrapper, so adding no properties costs no extra logger
      // layer.
      if (traceProperties != null && traceProperties.Count != 0)
      {
        return new PropertiesLogger(logTo, traceProperties);
      }
      return logTo;
    }

    public static IFmaLog WithProperty<T>(this IFmaLog logTo, string key, T value)
    {
      return new PropertyLogger<T>(logTo, key, value);
    }

    public static IFmaLog WithPropertyMapping(this IFmaLog logTo, IReadOnlyCollection<KeyValuePair<string, object>> parameters, IPropertyMapper propertyMapper = null)
    {
      // Any() gives the same null-or-empty short-circuit as the Count check in WithProperties.
      if (parameters == null || !parameters.Any())
      {
        return logTo;
      }
      return new PropertyMappingLogger(logTo, parameters, propertyMapper);
    }

    public static IFmaLog WithPropertyMapping(this IFmaLog logTo, KeyValuePair<string, object> parameter, IPropertyMapper propertyMapper = null)
    {
      // A single parameter is wrapped in a one-element array, so it always creates a wrapper, even
      // when the value is null.
      return new PropertyMappingLogger(logTo, new KeyValuePair<string, object>[]
      {
        parameter
      }, propertyMapper);
    }

    public static IFmaLog WithPropertyMapping(this IFmaLog logTo, string parameterName, object parameterValue, IPropertyMapper propertyMapper = null)
    {
      // This forwards through the single-pair overload, so it also always wraps.
      return WithPropertyMapping(logTo, new KeyValuePair<string, object>(parameterName, parameterValue), propertyMapper);
    }
  }
}
