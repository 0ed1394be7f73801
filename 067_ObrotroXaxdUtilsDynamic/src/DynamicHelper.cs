/*
 * Copies an object's properties into a name-to-value dictionary via TypeDescriptor, and checks for
 * a named property, using key lookup for ExpandoObject and reflection otherwise.
 */
namespace Obrotro.Xaxd.Utils.Dynamic
{
  using System.Collections.Generic;
  using System.ComponentModel;

  public static class DynamicHelper
  {
    public static IDictionary<string, object> DynamicToDictionary(dynamic o)
    {
      var dictionary = new Dictionary<string, object>();

      foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(o))
      {
        // Indexer assignment keeps the last value if a name repeats, instead of throwing.
        dictionary[descriptor.Name] = descriptor.GetValue(o);
      }

      return dictionary;
    }

    public static bool HasProperty(dynamic obj, string name)
    {
      var type = obj.GetType();
      // ExpandoObject members are dictionary entries, not CLR properties, so GetProperty would not
      // find them.
      return type == typeof(System.Dynamic.ExpandoObject) ? ((IDictionary<string, object>)obj).ContainsKey(name) : type.GetProperty(name) != null;
    }
  }
}
