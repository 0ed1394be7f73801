/*
 * Converts DateTime values found anywhere in object graphs to local time. ToLocalTime sends each
 * value through ConvertObject, which handles ITimeConvertible objects, DateTimes, PowerShell
 * objects, dictionaries, arrays, and, by reflection, properties of types whose full name starts
 * with "Obrotro.". A converted DateTime is a new value, so it is written back into its property,
 * array slot or dictionary. One checklist, keyed by reference and shared across the call, keeps
 * any object from being walked twice and so also stops cycles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Common Cmdlets utility class for data time conversion.
    /// </summary>
    public static class TimeConversion
    {
        /// <summary>
        /// Returns values with all ITimeConvertible objects converted.
        /// </summary>
        /// <param name="values">A list of values to convert, input enumerables will be de-enumerated.</param>
        /// <returns>An array of properly converted values.</returns>
        public static object[] ToLocalTime(params object[] values)
        {
            var checklist = MakeChecklist();
            if (values == null)
            {
                return null;
            }

            // All values share one checklist, so an object reached from two inputs is converted
            // once; a DateTime input comes back as a new local value.
            return values.Select(v => ObjectToLocalTime(v, checklist)).ToArray();
        }

        internal static HashSet<object> MakeChecklist() { return new HashSet<object>(new ReferenceComparer()); }
        /// <summary>
        /// Returns true when value or something inside it changed, and callers use that flag to
        /// decide whether to write back; for a DateTime the ref parameter receives the new value.
        /// </summary>
        internal static bool ConvertObject(ref object value, HashSet<object> checklist)
        {
            if (value == null)
            {
                return false;
            }

            if (value is ITimeConvertible convertible)
            {
                // The object converts itself in place, value keeps the same reference, and its
                // return value becomes the changed flag.
                return convertible.ToLocalTime();
            }

            // handle simple values ourselves since we know we can't modify them
            if (value is string)
            {
                return false;
            }

            // and c# date times
            if (value is DateTime dateTime)
            {
                value = dateTime.ToLocalTime();
                return true;
            }

            // Objects already seen in this call are skipped, which guards against cycles and
            // against converting a shared object twice.
            if (!checklist.Add(value))
            {
                return false;
            }

            var changed = false;
            // and PowerShell objects
            if (value is PSObject psObject)
            {
                foreach (var property in psObject.Properties)
                {
                    var propertyValue = property.Value;
                    if (!ConvertObject(ref propertyValue, checklist))
                    {
                        continue;
                    }

                    // Written back because the property held a copy of the DateTime, and the
                    // converted copy must replace it.
                    property.Value = propertyValue!;
                    changed = true;
                }
                return changed;
            }

            // look for dictionaries
            if (value is IDictionary dictionary)
            {
                return ConvertDictionary(dictionary, checklist);
            }

            // look for arrays
            if (value is Array array)
            {
                for (var index = 0; index < array.Length; index++)
                {
                    var item = array.GetValue(index);
                    if (!ConvertObject(ref item, checklist))
                    {
                        continue;
                    }

                    // Array elements are read out boxed, so a converted DateTime must be stored
                    // back at the same index.
                    array.SetValue(item, index);
                    changed = true;
                }

                return changed;
            }

            // any remaining objects that are primitive or aren't Obrotro types we shouldn't worry about
            var type = value.GetType();
            // Reflection walks only types whose full name starts with "Obrotro." and leaves other
            // library objects untouched.
            if (type.IsPrimitive || !type.FullName.StartsWith("Obrotro.", StringComparison.Ordinal))
            {
                return false;
            }

            // Indexed properties are left out since GetValue is called without index arguments.
            var properties = type.GetProperties().Where(p => p.GetIndexParameters().Length == 0);
            foreach (var property in properties)
            {
                var objectValue = property.GetValue(value, null);
                if (objectValue == null || !ConvertObject(ref objectValue, checklist))
                {
                    continue;
                }

                property.SetValue(value, objectValue, null);
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Runs ConvertObject on one value and returns whatever it left in the ref slot, ignoring
        /// the changed flag.
        /// </summary>
        private static object ObjectToLocalTime(object value, HashSet<object> checklist)
        {
            object result = value;
            if (result != null)
            {
                ConvertObject(ref result, checklist);
            }

            return result;
        }

        private static bool ConvertDictionary(IDictionary dictionary, HashSet<object> checklist)
        {
            var changed = false;
            // Pairs are collected first and the dictionary is refilled afterwards, because writing
            // to it while enumerating would invalidate the enumerator.
            var values = new Dictionary<object, object>();
            var enumerator = dictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var value = enumerator.Value;
                var key = enumerator.Key;
                if (value != null)
                {
                    changed |= ConvertObject(ref value, checklist);
                }

                // Keys are converted too, so a DateTime key is replaced by its local time when the
                // dictionary is rebuilt.
                changed |= ConvertObject(ref key, checklist);
                values.Add(key!, value!);
            }

            dictionary.Clear();
            foreach (var kvp in values)
            {
                dictionary[kvp.Key] = kvp.Value;
            }

            return changed;
        }

        private class ReferenceComparer : IEqualityComparer<object>, IEqualityComparer
        {
            /// <summary>
            /// Comparing as object makes == a reference test, so two distinct objects that compare
            /// equal are each tracked and walked.
            /// </summary>
            public new bool Equals(object x, object y) => x == y;
            public int GetHashCode(object obj) => obj.GetHashCode();
        }
    }
}
