/*
 * Identifies a license SKU by product code, edition and license model, comparing SKUs by value and
 * writing both enums to JSON as names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public class CloudLicenseSku : IEquatable<CloudLicenseSku>
    {
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProductCode ProductCode { get; set; }

        public string Edition { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LicenseModel LicenseModel { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as CloudLicenseSku);
        }

        /// <summary>
        /// Edition uses ordinal string ==, so matching is case-sensitive and two null editions
        /// count as equal.
        /// </summary>
        public bool Equals(CloudLicenseSku other)
        {
            return other is not null &&
                   this.ProductCode == other.ProductCode &&
                   Edition == other.Edition &&
                   this.LicenseModel == other.LicenseModel;
        }

        /// <summary>
        /// Mixes the same three fields Equals compares, multiplying the running value before adding
        /// each field's hash; a null Edition goes through the default comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return ((unchecked(-2078700605 * -1521134295) + this.ProductCode.GetHashCode()) * -1521134295
                    + EqualityComparer<string>.Default.GetHashCode(Edition)) * -1521134295
                   + this.LicenseModel.GetHashCode();
        }

        /// <summary>
        /// The default comparer deals with null operands itself, so == does not throw when either
        /// side is null.
        /// </summary>
        public static bool operator ==(CloudLicenseSku left, CloudLicenseSku right)
            => EqualityComparer<CloudLicenseSku>.Default.Equals(left, right);
        public static bool operator !=(CloudLicenseSku left, CloudLicenseSku right) => !(left == right);
    }
}
