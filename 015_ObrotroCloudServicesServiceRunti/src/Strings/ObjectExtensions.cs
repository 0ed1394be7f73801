/*
 * Turns objects into display strings and compares two objects of the same type property by
 * property, using reflection over public instance properties. AsString gives full JSON, while
 * AsSafeString writes name/value pairs and leaves out anything Scrubber.IsSecret flags.
 * ComparePublicProperties stops at the first mismatch and reports its path. FindDifferences walks
 * the whole object and returns every mismatching path. Both compare in the same way: simple types
 * by case-insensitive text, lists item by item, dictionaries by their JSON text, and any other
 * object by recursing into it with the same exclude list.
 */
namespace Obrotro.CloudServices.ServiceRuntime.Strings
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Obrotro.CloudServices.Security;
    using Newtonsoft.Json;

    /// <summary>
    /// Collection of extension methods and properties to help process object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <param name="model">Target object.</param>
        /// <returns>Human readable representation of the target object.</returns>
        public static string AsString(this object model)
        {
            // A null model gets a fixed marker string, so callers never receive null.
            if (model == null)
            {
                return "<null>";
            }

            // Every serializable member is written, secrets included; use AsSafeString when the
            // output may be logged.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// Gets the string representation of the object without exposing secrets.
        /// </summary>
        /// <param name="model">Target object.</param>
        /// <returns>Human readable representation of the target object.</returns>
        /// <remarks>
        /// You must use Obrotro.CloudServices.Security.SecureData.ExecuteAndUnprotect
        /// if a secret string must be retrieved.
        /// </remarks>
        public static string AsSafeString(this object model)
        {
            if (model == null)
            {
                return "<null>";
            }

            Type type = model.GetType();

            // String is checked on its own because it is not a primitive type; for both kinds the
            // check runs on the whole value text.
            if (type.IsPrimitive || type == typeof(string))
            {
                if (!Scrubber.IsSecret(model.ToString()))
                {
                    return model.ToString();
                }
                return "<scrubbed>";
            }

            // Properties are filtered by name only, so a property whose name is not flagged is
            // written with its value's ToString; an empty string results when no property passes.
            return string.Join(", ", type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => !Scrubber.IsSecret(p.Name)).Select(p => $"{p.Name}: {p.GetValue(model)}"));
        }

        /// <summary>
        /// Compare but only the public properties.
        /// </summary>
        /// <param name="model1">First object to compare.</param>
        /// <param name="model2">Second object to compare.</param>
        /// <param name="differentProperty">Out parameter showing the first different property between object, if any.</param>
        /// <param name="exclude">Properties to exclude from the evaluation, if any.</param>
        /// <returns>True if objects have the same public properties values, false otherwise.</returns>
        public static bool ComparePublicProperties(object model1, object model2, out string differentProperty, string[] exclude = null)
        {
            // Set before any return so the out value is empty on every success path.
            differentProperty = string.Empty;

            // Reference equality, so the same instance, or two nulls, match without reflection.
            if (model1 == model2)
            {
                return true;
            }

            if ((model1 == null) || (model2 == null))
            {
                return false;
            }

            Type typeModel1 = model1.GetType();
            Type typeModel2 = model2.GetType();
            // Both objects must have the exact same runtime type, and a derived type counts as
            // different; nested recursion enforces the same rule for child objects.
            if (typeModel1 != typeModel2)
            {
                throw new InvalidOperationException($"Unable to compare the public properties of two different types, while trying to compare '{typeModel1.Name}' to '{typeModel2.Name}'.");
            }

            // ToDictionary throws on a duplicate name in exclude. The names match property names
            // at any depth, because the same array is passed down into each nested comparison.
            Dictionary<string, bool> excludeDictionary = exclude?.ToDictionary(x => x, x => false) ?? new Dictionary<string, bool>();

            foreach (var property in typeModel1.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!excludeDictionary.ContainsKey(property.Name))
                {
                    var value1 = property.GetValue(model1);
                    var value2 = property.GetValue(model2);

                    // Values arrive boxed, so this is a reference test: equal value types still
                    // fall through to the detailed checks below, and only shared instances or two
                    // nulls skip them.
                    if (value1 != value2)
                    {
                        if (value1 == null || value2 == null)
                        {
                            differentProperty = property.Name;
                            return false;
                        }

                        // Unwraps Nullable<T> so that, for example, an int? property is compared
                        // like an int.
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

                        // These types are compared by their ToString text, ignoring case, so "ABC"
                        // and "abc" match, and enums match when their names do.
                        if (type == typeof(string) || type == typeof(Uri) || type == typeof(DateTime) || type == typeof(decimal) || type == typeof(Guid) || type.IsEnum || type.IsPrimitive)
                        {
                            if (!string.Equals(value1.ToString(), value2.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                differentProperty = property.Name;
                                return false;
                            }
                        }
                        else if (value1 is IList)
                        {
                            var list1 = value1 as IList;
                            var list2 = value2 as IList;

                            // Lists of different length differ as a whole, with no index added to
                            // the path.
                            if (list1.Count != list2.Count)
                            {
                                differentProperty = property.Name;
                                return false;
                            }

                            // This code assumes that items are in the same order, if this breaks it means in this situation that
                            // is not valid to have different order.
                            for (int i = 0; i < list1.Count; ++i)
                            {
                                object item1 = list1[i];
                                object item2 = list2[i];

                                // Only the first item's type picks the branch; strings and Uris
                                // are compared as text, and anything else is compared by recursing
                                // into its properties.
                                if (item1 is string || item1 is Uri)
                                {
                                    if (!string.Equals(item1.ToString(), item2.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        differentProperty = $"{property.Name}[{i}]";
                                        return false;
                                    }
                                }
                                else if (!ComparePublicProperties(item1, item2, out differentProperty, exclude))
                                {
                                    // Nested paths are prefixed with the list property and index,
                                    // e.g. "Items[2].Name".
                                    differentProperty = $"{property.Name}[{i}].{differentProperty}";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            var dict1 = value1 as IDictionary;

                            if (dict1 != null)
                            {
                                var dict2 = value2 as IDictionary;
                                // Two dictionaries are equal only when their serialized JSON
                                // strings are identical, character for character.
                                string json1 = JsonConvert.SerializeObject(dict1);
                                string json2 = JsonConvert.SerializeObject(dict2);
                                if (json1 != json2)
                                {
                                    differentProperty = property.Name;
                                    return false;
                                }
                            }
                            else
                            {
                                // Any other reference type is compared recursively, building a
                                // dotted path such as "Address.City".
                                if (!ComparePublicProperties(value1, value2, out differentProperty, exclude))
                                {
                                    differentProperty = property.Name + "." + differentProperty;
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when no included property differed, including when the type has no
            // public properties.
            return true;
        }

        /// <summary>
        /// Compare the public properties for differences.
        /// </summary>
        /// <param name="model1">First object to compare.</param>
        /// <param name="model2">Second object to compare.</param>
        /// <param name="exclude">Properties to exclude from the evaluation, if any.</param>
        /// <returns>Names of properties with different values.</returns>
        public static string[] FindDifferences(object model1, object model2, string[] exclude = null)
        {
            // Unlike ComparePublicProperties, this collects every difference instead of stopping
            // at the first one.
            List<string> differences = new List<string>();

            // The same instance, or two nulls, has no differences.
            if (model1 == model2)
            {
                return Enumerable.Empty<string>().ToArray();
            }

            // Unlike ComparePublicProperties, a single null here is an error rather than a
            // difference.
            if (model1 == null)
            {
                throw new ArgumentNullException(nameof(model1));
            }

            if (model2 == null)
            {
                throw new ArgumentNullException(nameof(model2));
            }

            Type typeModel1 = model1.GetType();
            Type typeModel2 = model2.GetType();
            if (typeModel1 != typeModel2)
            {
                throw new InvalidOperationException($"Unable to compare the public properties of two different types, while trying to compare '{typeModel1.Name}' to '{typeModel2.Name}'.");
            }

            Dictionary<string, bool> excludeDictionary = exclude?.ToDictionary(x => x, x => false) ?? new Dictionary<string, bool>();

            foreach (var property in typeModel1.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!excludeDictionary.ContainsKey(property.Name))
                {
                    var value1 = property.GetValue(model1);
                    var value2 = property.GetValue(model2);

                    // Boxed values are compared by reference here, so this only skips shared
                    // instances and two nulls.
                    if (value1 != value2)
                    {
                        if (value1 == null || value2 == null)
                        {
                            // continue moves on to the next property, so later differences are
                            // still collected.
                            differences.Add(property.Name);
                            continue;
                        }

                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

                        if (type == typeof(string) || type == typeof(Uri) || type == typeof(DateTime) || type == typeof(decimal) || type == typeof(Guid) || type.IsEnum || type.IsPrimitive)
                        {
                            if (!string.Equals(value1.ToString(), value2.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                differences.Add(property.Name);
                            }
                        }
                        else if (value1 is IList)
                        {
                            var list1 = value1 as IList;
                            var list2 = value2 as IList;

                            if (list1.Count != list2.Count)
                            {
                                // A length mismatch records the property once and skips item
                                // comparison entirely.
                                differences.Add(property.Name);
                            }
                            else
                            {
                                for (int i = 0; i < list1.Count; ++i)
                                {
                                    var item1 = list1[i];
                                    var item2 = list2[i];

                                    if (item1 is string || item1 is Uri)
                                    {
                                        if (!string.Equals(item1.ToString(), item2.ToString(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            differences.Add($"{property.Name}[{i}]");
                                        }
                                    }
                                    else
                                    {
                                        // Nested names get the list prefix; e.g. a differing City
                                        // in the second item becomes "Addresses[1].City".
                                        var nestedDifferences = FindDifferences(item1, item2, exclude);
                                        differences.AddRange(nestedDifferences.Select(name => $"{property.Name}[{i}].{name}"));
                                    }
                                }
                            }
                        }
                        else
                        {
                            var dict1 = value1 as IDictionary;

                            if (dict1 != null)
                            {
                                var dict2 = value2 as IDictionary;
                                // As in ComparePublicProperties, dictionaries differ whenever
                                // their JSON text differs.
                                string json1 = JsonConvert.SerializeObject(dict1);
                                string json2 = JsonConvert.SerializeObject(dict2);
                                if (json1 != json2)
                                {
                                    differences.Add(property.Name);
                                }
                            }
                            else
                            {
                                // Each nested name is prefixed with this property; e.g.
                                // Address.City and Tags ["a","b"] against ["a","c"] together yield
                                // "Address.City" and "Tags[1]".
                                var differencesNestedObject = FindDifferences(value1, value2, exclude);
                                differences.AddRange(differencesNestedObject.Select(name => property.Name + "." + name));
                            }
                        }
                    }
                }
            }

            // An empty array means no differences in any included property.
            return differences.ToArray();
        }
    }
}
