/*
 * Sequence helpers. Iter and IterI run an action on each item, and IterI also passes a zero-based
 * index. BySections cuts a sequence into arrays. Filter pages a list of objects and, when field
 * names are given, projects dictionary items onto those fields.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
namespace Obrotro.Xaxd.Utils.Collections
{
    public static class EnumerableExtensionsMethods
    {
        public static void Iter<T>(this IEnumerable<T> sequence, Action<T> fun)
        {
            foreach (var item in sequence) fun(item);
        }

        public static void IterI<T>(this IEnumerable<T> sequence, Action<T, int> fun)
        {
            var i = 0;
            foreach (var item in sequence) {
                fun(item, i++);
            }             
        }
        public static IEnumerable<T[]> BySections<T>(this IEnumerable<T> source, int section)
        {
            var iterable = source.GetEnumerator();
            while (true) {
                var buffer = new List<T>();
                var i = 0;
                // Takes up to section items; for example, five items with section 2 yield [a,b],
                // [c,d] and [e]. A section of zero or less yields nothing, because i stays zero.
                for (; i < section && iterable.MoveNext(); i++) buffer.Add(iterable.Current);
                if (i <= 0) break;
                yield return buffer.ToArray();
            }
            iterable.Dispose();
        }

        public static IList<object> Filter(this IEnumerable<object> list, int skip, int limit, string fields)
        {
            var result = list.Skip(skip).Take(limit).ToList();
            var returnField = Array.Empty<string>();
            // Only the outer commas are trimmed and spaces are kept, so "a,b," gives keys a and b,
            // while "a, b" gives a and " b".
            if (!string.IsNullOrEmpty(fields)) { returnField = fields.Trim(new char[] { ',' }).Split(new char[] { ',' }); }
            if (returnField.Length > 0) {
                var projected = new List<object>();
                foreach (var item in result) {
                    //we know we always get objects here
                    var entity = item as IDictionary<string, object>;
                    // When fields are given, items that are not string-keyed dictionaries are left
                    // out of the returned page.
                    if (entity != null) {
                        IDictionary<string, object> projection = new ExpandoObject();
                        foreach (var key in returnField) projection.Add(key, entity[key]);
                        projected.Add(projection);
                    }
                }
                return projected;
            } else return result;
        }
    }  
}
