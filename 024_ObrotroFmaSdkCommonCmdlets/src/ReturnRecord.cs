using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>Return record from status API.</summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReturnRecord", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ReturnRecord : ITimeConvertible
    {
        /// <summary>Magic string that indicates success.</summary>
        private const string ReturnCodeSuccessString = "Success";

        // Formatting items
        [DataMember]
        public string[] FormatItems { get; set; }

        // Other data
        [DataMember]
        public Dictionary<string, string> OtherData { get; set; }

        [DataMember]
        public string ReturnType { get; set; }

        [DataMember]
        public string ReturnValue { get; set; }

        /// <summary>
        /// Indicates whether the return value indicates success.
        /// </summary>
        public bool IsSuccess => ReturnValue == ReturnCodeSuccessString;

        /// <summary>
        /// Create a ReturnRecord from an enum value.
        /// </summary>
        public static ReturnRecord CreateRecord(System.Enum code)
        {
            return new ReturnRecord
            {
                ReturnType = code.GetType().ToString(),
                ReturnValue = Xaxd.Utils.EnumCache.EnumToStringCache.FormatGCache.FormatEnumValue(code)
            };
        }

        /// <summary>
        /// Create a ReturnRecord from an enum value.
        /// </summary>
        public static ReturnRecord CreateRecord<T>(T code) where T : struct, System.Enum
        {
            return new ReturnRecord
            {
                ReturnType = typeof(T).ToString(),
                ReturnValue = Xaxd.Utils.EnumCache.EnumToStringCache.FormatGCache.FormatEnumValue(code)
            };
        }

        /// <summary>
        /// Does this return record match the given result code?
        /// </summary>
        public bool Matches(System.Enum code)
        {
            // Success type is handled specially
            return ReturnValue == Xaxd.Utils.EnumCache.EnumToStringCache.FormatGCache.FormatEnumValue(code) &&
            (ReturnValue == ReturnCodeSuccessString || ReturnType.EndsWith("." + code.GetType().Name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Does this return record match the given result code?
        /// </summary>
        public bool Matches<T>(T code) where T : struct, System.Enum
        {
            // Success type is handled specially
            return ReturnValue == Xaxd.Utils.EnumCache.EnumToStringCache.FormatGCache.FormatEnumValue(code) &&
            (ReturnValue == ReturnCodeSuccessString || ReturnType.EndsWith("." + typeof(T).Name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Define equals to ignore the assembly qualified name and just match type and value.
        /// </summary>
        public override bool Equals(object obj) => obj is ReturnRecord record && record.ReturnValue == ReturnValue && record.ReturnType == ReturnType;

        /// <summary>
        /// provide a non-assembly-qualified has code.
        /// </summary>
        public override int GetHashCode()
        {
            return ReturnType.GetHashCode() ^ ReturnValue.GetHashCode();
        }

        public override string ToString()
        {
            var buffer = new StringBuilder();
            buffer.Append(ReturnType + "." + ReturnValue);

            if (OtherData != null)
            {
                if (OtherData.Count > 0) buffer.Append("\r\n\r\nOtherData\r\n=========\r\n\r\n");
                OtherData.Keys.OrderBy(k => k).ToList().ForEach(k => buffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "\r\n\t{0}\r\n\t\t{1}", k, OtherData[k]));
            }

            if (FormatItems != null)
            {
                if (FormatItems.Length > 0) buffer.Append("\r\n\r\nFormatItems\r\n===========\r\n\r\n");
                FormatItems.ToList().ForEach(k => buffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "\r\n{0}", k));
            }

            buffer.Append("\r\n");

            return buffer.ToString();
        }

        public bool ToLocalTime()
        {
            return false;
        }

    }
}
