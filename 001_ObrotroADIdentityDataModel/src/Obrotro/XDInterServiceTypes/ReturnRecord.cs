namespace Obrotro.XDInterServiceTypes
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;

    /// <summary>
    /// Contains return information for API calls
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReturnRecord
    {
        /// <summary>
        /// Private to prevent external instantiation
        /// </summary>
        private ReturnRecord()
        {
            // The lists and string start out non-null, so ToString and callers can enumerate or
            // append without null checks.
            this.FormatItems = new List<string>();
            this.OtherData = new Dictionary<string, string>();
            this.ReturnValue = string.Empty;
            // This stores the full type name of ReturnCode as the default type, which matches the
            // "Type.Value" form that ToString prints.
            this.ReturnType = ReturnCode.Success.GetType().ToString();
        }

        /// <summary>
        /// Gets or sets the return type for this record
        /// </summary>
        [DataMember]
        public string ReturnType { get; set; }

        /// <summary>
        /// Gets or sets the return value for this record
        /// </summary>
        [DataMember]
        public string ReturnValue { get; set; }

        /// <summary>
        /// Gets or sets the format arguments for this record
        /// </summary>
        [DataMember]
        public List<string> FormatItems { get; set; }

        /// <summary>
        /// Gets or sets the auxillary data for this record
        /// </summary>
        [DataMember]
        public Dictionary<string, string> OtherData { get; set; }

        /// <summary>
        /// Return a converted V1 record
        /// </summary>
        /// <param name="returnRecord">version 2 return record</param>
        /// <returns>version 1 return record</returns>
        public static ReturnRecord ConvertToV1(Fma.Sdk.ServiceCore.ReturnRecord returnRecord)
        {
            // Only the namespace prefix of ReturnType is rewritten; the lists and dictionary are
            // assigned by reference, so both records share them afterwards.
            return new ReturnRecord
            {
                ReturnType = returnRecord.ReturnType.Replace("Obrotro.Fma.Sdk.ServiceCore.", "Obrotro.XDInterServiceTypes."),
                ReturnValue = returnRecord.ReturnValue,
                FormatItems = returnRecord.FormatItems,
                OtherData = returnRecord.OtherData
            };
        }

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>String containing type and stringified value of return type</returns>
        public override string ToString()
        {
            // The record always starts with "ReturnType.ReturnValue", for example a type
            // "Ns.ReturnCode" with value "Success" prints "Ns.ReturnCode.Success".
            var buffer = new StringBuilder(this.ReturnType + "." + this.ReturnValue);
            if (this.OtherData != null)
            {
                if (this.OtherData.Any())
                {
                    buffer.Append("\r\n\r\nOtherData\r\n=========\r\n\r\n");
                }

                // Keys are sorted so the output does not depend on dictionary order and two equal
                // records print the same text.
                this.OtherData.Keys.OrderBy(k => k).ToList().ForEach(
                    k => buffer.AppendFormat(CultureInfo.InvariantCulture, "\r\n\t{0}\r\n\t\t{1}", k, this.OtherData[k]));
            }

            if (this.FormatItems != null)
            {
                if (this.FormatItems.Any())
                {
                    buffer.Append("\r\n\r\nFormatItems\r\n===========\r\n\r\n");
                }

                // Format items keep their list order, because their position presumably matches
                // the placeholder index.
                this.FormatItems.ToList().ForEach(k => buffer.AppendFormat(CultureInfo.InvariantCulture, "\r\n{0}", k));
            }

            buffer.Append("\r\n");
            return buffer.ToString();
        }
    }
}
