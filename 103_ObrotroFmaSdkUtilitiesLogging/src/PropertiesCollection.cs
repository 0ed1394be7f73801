/*
 * Holds an ordered list of name/value pairs for tracing, and it can be enumerated as a read-only
 * collection. Add returns the same instance, so calls can be chained. Names are neither checked
 * nor deduplicated. The sequence overloads flatten a sequence into one comma-separated string
 * value. For example, Add("ids", new[] {1, 2, 3}) stores "1, 2, 3". Pairs are formatted as "key:
 * value", so {a=1, b=2} becomes "a: 1, b: 2". A null sequence is stored as a null value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
  public class PropertiesCollection : IReadOnlyCollection<KeyValuePair<string, object>>, IEnumerable<KeyValuePair<string, object>>, IEnumerable
  {
    private readonly List<KeyValuePair<string, object>> _traceProperties = new List<KeyValuePair<string, object>>();

    public PropertiesCollection()
    {
    }

    public PropertiesCollection(string name, object value)
    {
      AddProperty(name, value);
    }

    public int Count
    {
      get
      {
        return _traceProperties.Count;
      }
    }

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
    {
      return _traceProperties.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return _traceProperties.GetEnumerator();
    }
    public PropertiesCollection Add(string name, object value)
    {
      AddProperty(name, value);
      return this;
    }

    /// <summary>
    /// Without this overload, a string argument would bind to Add&lt;T&gt;(string,
    /// IEnumerable&lt;T&gt;) as IEnumerable&lt;char&gt;. The value would then be stored as its
    /// characters joined by ", ".
    /// </summary>
    public PropertiesCollection Add(string name, string value)
    {
      return Add(name, (object)value);
    }

    public PropertiesCollection Add<T>(string name, IEnumerable<T> values)
    {
      // string.Join calls ToString on each element and writes null elements as empty text.
      return Add(name, values == null ? null : string.Join(", ", values));
    }

    public PropertiesCollection Add<T>(string name, IEnumerable<T> values, Func<T, string> formatter)
    {
      // The formatted strings go to Add<string>, where they are joined. The formatter runs lazily
      // during that join.
      return Add(name, values != null ? values.Select(formatter) : null);
    }

    public PropertiesCollection Add<T>(string name, IEnumerable<KeyValuePair<string, T>> values)
    {
      return Add(name, values, new Func<KeyValuePair<string, T>, string>(Format));
    }

    private void AddProperty(string name, object value)
    {
      _traceProperties.Add(new KeyValuePair<string, object>(name, value));
    }
    private static string Format<T>(KeyValuePair<string, T> kvp)
    {
      // The invariant culture keeps numbers and dates in the same text form whatever the thread's
      // current culture is.
      return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", kvp.Key, kvp.Value);
    }
  }
}
