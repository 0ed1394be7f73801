/*
 * An error record reporting that only part of the available results was returned; the get pipeline
 * writes it when a total record count is requested.
 */
using System;
using System.Globalization;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    public class PartialDataErrorRecord : SdkErrorRecord
    {
        /// <summary>
        /// The format receives the result count as argument 0 and the total as argument 1, and a
        /// null total becomes "(unknown)"; for example, 250 results of 1000 fill the two slots with
        /// 250 and 1000.
        /// </summary>
        public PartialDataErrorRecord(int resultCount, int? totalAvailableResultCount, string format) :
            base(new PartialDataException(string.Format(CultureInfo.CurrentCulture, format, resultCount, totalAvailableResultCount.HasValue ? totalAvailableResultCount.Value.ToString(CultureInfo.CurrentCulture) : "(unknown)")), ReturnCode.PartialData.ToString(), ErrorCategory.OperationStopped, null)
        {
            TotalAvailableResultCount = totalAvailableResultCount;
            // This extra value uses invariant culture and stays null when the total is unknown,
            // unlike the message text.
            this.Add("TotalAvailableResultCount", totalAvailableResultCount.HasValue ? totalAvailableResultCount.Value.ToString(CultureInfo.InvariantCulture) : null);
        }

        public int? TotalAvailableResultCount { get; private set; }

        private class PartialDataException : Exception
        {
            public PartialDataException(string message)
                : base(message) { }
        }
    }
}
