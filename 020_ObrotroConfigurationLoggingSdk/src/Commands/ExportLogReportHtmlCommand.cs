/*
 * Builds a summary HTML report and a details HTML report for a date range from report data paged
 * out of the service. Process first reads the service instances and takes the group name of the
 * first one as the site name, which stays empty if none come back. It then loops over
 * GetReportData batches until the returned key is -1, and stops at the first failed call. On
 * success the collected operations go through PerformClientSideConversion and then
 * CreateHtmlReport, which renders both reports and either writes them to the pipeline or saves
 * them as Summary.html and Details.html in OutputDirectory. Rendering failures and saving failures
 * are returned with different status codes.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Management.Automation;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsData.Export, "LogReportHtml")]
    public class ExportLogReportHtmlCommand : WcfCmdletBase
    {
        private const int BatchSize = 1000;

        [Parameter]
        public String OutputDirectory { get; set; }

        [Parameter]
        public SwitchParameter RawReport { get; set; }

        [Parameter]
        public DateTime? StartDateRange { get; set; }

        [Parameter]
        public DateTime? EndDateRange { get; set; }

        private DateTime StartDate
        {
            get
            {
                return StartDateRange.HasValue
                        ? StartDateRange.EnsureUtcIfSpecified().Value
                        : DateTime.MinValue;
            }
        }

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
            string siteName = String.Empty;

            Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstance;
            // The record from this call is not checked; only a non-null, non-empty array changes
            // siteName.
            Proxy.GetServiceInstances(out serviceInstance);
            if (serviceInstance != null && serviceInstance.Length > 0)
            {
                siteName = serviceInstance[0].ServiceGroupName;
            }

            // Same paging as the CSV export: 0 asks for the first page, each reply supplies the
            // next key, and -1 means no more pages.
            var resultKey = 0;
            while (resultKey != -1)
            {
                HighLevelOperation[] values;
                returnCode = Proxy.GetReportData(out values, out resultKey, StartDate, EndDate, BatchSize, resultKey);

                if (!returnCode.IsSuccess)
                    break;

                if (values != null)
                {
                    operations.AddRange(values);
                }
            }

            if (returnCode.IsSuccess)
            {
                // Conversion runs once, on the whole collected array, only after every page has
                // arrived successfully.
                var convertedOperations = (HighLevelOperation[])PerformClientSideConversion(operations.ToArray());
                returnCode = CreateHtmlReport(convertedOperations, siteName);
            }

            return returnCode;
        }

        /// <summary>
        /// Builds a record with the given code that carries the exception's full text twice: as its
        /// single format item and under the "Exception" key of OtherData.
        /// </summary>
        private static Fma.Sdk.CommonCmdlets.ReturnRecord CreateReturnRecord(Enum code, Exception exception)
        {
            var returnRecord = Fma.Sdk.CommonCmdlets.ReturnRecord.CreateRecord(code);
            returnRecord.FormatItems = new String[] { exception.ToString() };
            returnRecord.OtherData = new System.Collections.Generic.Dictionary<string, string> { { "Exception", returnRecord.FormatItems[0] } };

            return returnRecord;
        }

        private Fma.Sdk.CommonCmdlets.ReturnRecord CreateHtmlReport(HighLevelOperation[] highLevelOperations, String siteName)
        {
            String sumReport;
            String detailReport;

            try
            {
                // The reports get the dates as the caller gave them, not the UTC-normalised
                // StartDate and EndDate. Only an unset bound falls back, to DateTime.MinValue or
                // DateTime.MaxValue.
                var from = StartDateRange ?? StartDate;
                var to = EndDateRange ?? EndDate;
                sumReport = Reports.HtmlReportWriter.SummaryFromSdkObjects(highLevelOperations, from, to, siteName);
                // Both reports are rendered before anything is written, so a rendering failure
                // returns ReportFileGenerationFailed with no output at all.
                detailReport = Reports.HtmlReportWriter.DetailsFromSdkObjects(highLevelOperations, from, to, siteName);
            }
            catch (Exception ex)
            {
                Log.TraceMsg("An error occurred creating the report files");
                Log.TraceMsg("{0}", ex.ToString());
                return CreateReturnRecord(ConfigurationLoggingStatus.ReportFileGenerationFailed, ex);
            }

            try
            {
                // With RawReport the summary is emitted first and then the details, as two
                // separate strings, and OutputDirectory is never read.
                if (RawReport)
                {
                    WriteObject(sumReport);
                    WriteObject(detailReport);
                }
                else
                {
                    // This changes the OutputDirectory property itself, so any later read sees the
                    // trailing directory separator.
                    if (!OutputDirectory.EndsWith(System.IO.Path.DirectorySeparatorChar))
                    {
                        OutputDirectory += System.IO.Path.DirectorySeparatorChar;
                    }

                    // The file names are fixed, so File.WriteAllText overwrites any existing files
                    // of those names. If the second write fails, Summary.html has already been
                    // saved.
                    var sumReportPath = System.IO.Path.Combine(OutputDirectory, "Summary.html");
                    var sdkReportPath = System.IO.Path.Combine(OutputDirectory, "Details.html");

                    System.IO.File.WriteAllText(sumReportPath, sumReport, System.Text.Encoding.UTF8);
                    System.IO.File.WriteAllText(sdkReportPath, detailReport, System.Text.Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                // Any exception in this block, including one from a null OutputDirectory reaching
                // EndsWith, is returned as ReportFileOrDirectoryCreationFailed.
                Log.TraceMsg("An error occurred saving the report files");
                Log.TraceMsg("{0}", ex.ToString());
                return CreateReturnRecord(ConfigurationLoggingStatus.ReportFileOrDirectoryCreationFailed, ex);
            }

            return Fma.Sdk.CommonCmdlets.ReturnRecord.CreateRecord(Fma.Sdk.CommonCmdlets.ReturnCode.Success);
        }
    }
}
