/*
 * A writable list of one property's values, with Value for reading or replacing them as a single
 * object.
 */
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IPropertyValueCollection : IList, ICollection, IEnumerable
    {
        object Value { get; set; }
    }
}
