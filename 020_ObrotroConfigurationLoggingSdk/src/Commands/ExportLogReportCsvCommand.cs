/*
 * Pages report data for a date range out of the service in batches, collects every batch into one
 * list, and turns the whole list into CSV text. Process keeps calling GetReportData and passes
 * back the key each call returns, until that key comes back as -1. A failed call stops the loop,
 * and its record is returned without any output. When every page succeeds, CreateCsvFile either
 * writes the CSV to the pipeline when RawReport is set, or saves it to OutputFile as UTF-8.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.IO;
using System.Management.Automation;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsData.Export, "LogReportCsv")]
    public class ExportLogReportCsvCommand : WcfCmdletBase
    {
        /// <summary>
        /// Number of operations asked for in each GetReportData call; all batches are still held in
        /// memory together before the CSV is built.
        /// </summary>
        private const int BatchSize = 1000;

        [Parameter]
        public String OutputFile { get; set; }

        [Parameter]
        public DateTime? StartDateRange { get; set; }

        [Parameter]
        public DateTime? EndDateRange { get; set; }

        /// <summary>
        /// An unset start is sent as DateTime.MinValue, so there is no lower bound; a set value
        /// first goes through EnsureUtcIfSpecified. EndDate below does the same with
        /// DateTime.MaxValue as its open upper bound.
        /// </summary>
        private DateTime StartDate
        {
            get
            {
                return StartDateRange.HasValue
                        ? StartDateRange.EnsureUtcIfSpecified().Value
                        : DateTime.MinValue;
            }
        }

        [Parameter]
        public SwitchParameter RawReport { get; set; }

        private DateTime EndDate
        {
            get
            {
                return EndDateRange.HasValue
                        ? EndDateRange.EnsureUtcIfSpecified().Value
                        : DateTime.MaxValue;
            }
        }

        protected override Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            var operations = new System.Collections.Generic.List<HighLevelOperation>();
            var returnCode = Fma.Sdk.CommonCmdlets.ReturnRecord.CreateRecord(Fma.Sdk.CommonCmdlets.ReturnCode.Success);
            // 0 requests the first page; each call overwrites this with the key for the next page,
            // and -1 ends the loop.
            var resultKey = 0;
            while (resultKey != -1)
            {
                HighLevelOperation[] values;
                returnCode = Proxy.GetReportData(out values, out resultKey, StartDate, EndDate, BatchSize, resultKey);

                // Pages already collected are dropped: with a failed record the CSV step below is
                // skipped entirely.
                if (!returnCode.IsSuccess)
                    break;

                // A null page is skipped rather than added, so the loop still moves on to the next
                // key.
                if (values != null)
                {
                    operations.AddRange(values);
                }
            }

            if (returnCode.IsSuccess)
            {
                returnCode = CreateCsvFile(operations.ToArray());
            }

            return returnCode;
        }

        private Fma.Sdk.CommonCmdlets.ReturnRecord CreateCsvFile(System.Collections.Generic.IEnumerable<HighLevelOperation> highLevelOperations)
        {
            Fma.Sdk.CommonCmdlets.ReturnRecord returnRecord;
            try
            {
                using (var data = new LoggingCsvData())
                {
                    data.Populate(highLevelOperations);

                    string csv = CsvWriter.FromDataTable(data.UnderlyingTable);

                    // RawReport takes precedence, so OutputFile is not read at all in that case.
                    if (RawReport)
                    {
                        WriteObject(csv);
                    }
                    else
                    {
                        File.WriteAllText(OutputFile, csv, System.Text.Encoding.UTF8);
                    }

                    returnRecord = Fma.Sdk.CommonCmdlets.ReturnRecord.CreateRecord(Fma.Sdk.CommonCmdlets.ReturnCode.Success);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building, emitting or saving the CSV is returned as a
                // FatalError record rather than thrown; the full exception text goes both into
                // FormatItems and under the "Exception" key of OtherData.
                Log.TraceMsg("Error occurred writing CSV report file");
                Log.TraceMsg("{0}", ex.ToString());

                returnRecord = Fma.Sdk.CommonCmdlets.ReturnRecord.CreateRecord(Fma.Sdk.CommonCmdlets.ReturnCode.FatalError);

                returnRecord.FormatItems = new String[] { ex.ToString() };
                returnRecord.OtherData = new System.Collections.Generic.Dictionary<string, string> { { "Exception", returnRecord.FormatItems[0] } };
            }

            return returnRecord;
        }
    }
}
