/*
 * Wraps a logger in a PrefixHelper whose callback appends prefix text to a StringBuilder. Both
 * callbacks ignore their bool argument and always return true.
 */
using Obrotro.Fma.Sdk.Utilities.Logging.Internals;
using System;
using System.Text;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public static class PrefixExtensions
  {
    public static IFmaLog WithPrefix(this IFmaLog logTo, string prefixText)
    {
      // A null or empty prefix adds no wrapper, and the original logger is returned unchanged.
      if (!string.IsNullOrEmpty(prefixText))
      {
        IFmaLog fmaLog = new PrefixHelper(logTo, (StringBuilder sb, bool _) =>
        {
          sb.Append(prefixText);
          return true;
        });
        return fmaLog;
      }
      return logTo;
    }

    /// <summary>
    /// The action overload always wraps, whatever prefixAction later appends.
    /// </summary>
    public static IFmaLog WithPrefix(this IFmaLog logTo, Action<StringBuilder> prefixAction)
    {
      return new PrefixHelper(logTo, (StringBuilder sb, bool _) =>
      {
        prefixAction(sb);
        return true;
      });
    }
  }
}
