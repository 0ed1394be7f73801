using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obrotro.Xaxd.Utils.EnumCache;

namespace Obrotro.Fma.Sdk.ServiceCore
{
    /// <summary>
    /// A record that identifies the return code and other data to be returned from a WCF Service Operation.
    /// <typeparam name="T">The type of the return code enumeration for this service, e.g. ReturnCode.</typeparam>
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore", Name = "ReturnRecord")]
    public sealed class ReturnRecord<T> : ReturnRecord where T : struct, Enum
    {
        private readonly T enumValue;

        /// <summary>
        /// Computed once for each closed generic type; it equals the Type.ToString() value the
        /// non-generic constructor stores.
        /// </summary>
        private static readonly string ReturnTypeOfT = typeof(T).ToString();
        /// <summary>
        /// Cached on first read from enumValue, so a base-class field is never set for this type.
        /// </summary>
        private string _returnValue;

        /// <summary>
        /// Decided once per T: an enum with no member parsing from "Success" never reports success,
        /// whatever its value.
        /// </summary>
        private static readonly Func<T, bool> testSuccess = Enum.TryParse("Success", out T result)
            ? (T enumValue) => EqualityComparer<T>.Default.Equals(enumValue, result)
            : (_) => false;

        internal ReturnRecord(T enumValue, List<string> formatItems = null, Dictionary<string, string> otherData = null)
        {
            this.enumValue = enumValue;
            // Assigning null here is allowed; the base getters create an empty collection on first
            // read.
            this.FormatItems = formatItems;
            this.OtherData = otherData;
        }

        /// <summary>
        /// The type of the return enum -- e.g. "Obrotro.Fma.Sdk.ServiceCore.ReturnCode" (for this type) -- represented by its full name in string form.
        /// (But see the comment on <see cref="Matches(Enum)"/> about the limitations of the current implementation of these semantics.)
        /// </summary>
        public override string ReturnType => ReturnTypeOfT;

        /// <summary>
        /// The returned code, represented by its name in string form.
        /// </summary>
        public override string ReturnValue => this._returnValue ?? (this._returnValue = EnumToStringCache.FormatGCache.FormatEnumValue(this.enumValue));

        /// <summary>
        /// A quick convenience to return whether this return code represents a success.
        /// (However, see comment on <see cref="Matches(Enum)"/> about the limitations of the currently available implementation.)
        /// </summary>
        public override bool IsSuccess => testSuccess(this.enumValue);

        /// <summary>
        /// <see cref="object.Equals" />
        /// </summary>
        /// <param name="code"><see cref="Enum"/> to test for equality with this.</param>
        /// <returns>see above.</returns>
        public override bool Matches(Enum code)
        {
            // A code of exactly type T is compared by value; any other enum type falls back to the
            // string-based comparison in the base class.
            if (code is T c)
            {
                return this.enumValue.Equals(c);
            }
            else
            {
                return base.Matches(code);
            }
        }

        /// <summary>
        /// <see cref="Matches"/> for values of this type.
        /// </summary>
        /// <param name="code">Enum to test for equality with this.</param>
        /// <returns></returns>
        public bool Matches(T code)
        {
            return this.enumValue.Equals(code);
        }

        /// <summary>
        /// <see cref="object.GetHashCode" />
        /// </summary>
        /// <returns>see above.</returns>
        public override int GetHashCode()
        {
            // Overridden only alongside Equals, keeping both tied to the base rule of type name
            // plus value name.
            return base.GetHashCode();
        }

        /// <summary>
        /// <see cref="object.Equals" />
        /// </summary>
        /// <param name="obj">Object to be tested for equality.</param>
        /// <returns>see above.</returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
