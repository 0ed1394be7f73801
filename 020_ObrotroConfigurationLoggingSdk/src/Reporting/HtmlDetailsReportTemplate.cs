/*
 * Builds one HTML page string that lists each high-level operation in detail. It reuses the
 * header, cell and text helpers of HtmlSummaryReportTemplate through a static using. Callers set
 * the properties and then call TransformText. For each operation it writes a heading, a one-row
 * table of the operation's fields, an optional metadata table, and an optional table of low-level
 * operations whose last cell joins each detail's fields. Every piece of caller text is
 * HTML-encoded, so markup in the data shows as text.
 */
using System.Collections.Generic;
using System.Text;
using static Obrotro.ConfigurationLogging.Sdk.Cmdlets.Reporting.HtmlSummaryReportTemplate;

namespace Obrotro.ConfigurationLogging.Sdk.Cmdlets.Reporting
{
    /// <summary>
    /// Details report: the summary header, then each high-level operation with its low-level operations and their details.
    /// </summary>
    public class HtmlDetailsReportTemplate
    {
        /// <summary>
        /// This may be null, in which case TransformText writes only the header and the closing
        /// tags.
        /// </summary>
        public IEnumerable<HighLevelOperation> HighLevelOperations { get; set; }

        /// <summary>
        /// These five strings appear only in the header, encoded, and a null one prints as nothing.
        /// </summary>
        public string ReportStartTime { get; set; }

        public string ReportEndTime { get; set; }

        public string ReportingUser { get; set; }

        public string SiteName { get; set; }

        public string ReportDate { get; set; }

        public string TransformText()
        {
            var html = new StringBuilder();
            AppendHeader(html, "Configuration Logging Details Report", SiteName, ReportStartTime, ReportEndTime, ReportingUser, ReportDate);
            foreach (var operation in HighLevelOperations ?? new HighLevelOperation[0])
            {
                // Each operation's Text becomes an h2, followed by a table header row with eight
                // columns that match the eight cells passed next.
                html.Append("<h2>").Append(System.Net.WebUtility.HtmlEncode(operation.Text)).Append("</h2>\n<table border=\"1\">\n<tr><th>Id</th><th>Start time</th><th>End time</th><th>Type</th><th>User</th><th>Source</th><th>Admin machine</th><th>Successful</th></tr>\n<tr>");
                // The cell order must match the headers above. Text turns times and the success
                // flag into current-culture strings, and null gives an empty cell.
                AppendCells(html, operation.Id.ToString(), Text(operation.StartTime), Text(operation.EndTime), operation.OperationType.ToString(), operation.User, operation.Source, operation.AdminMachineIP, Text(operation.IsSuccessful));
                html.Append("</tr>\n</table>\n");
                // A null or empty map writes no metadata table at all, rather than an empty one.
                if (operation.MetadataMap != null && operation.MetadataMap.Count > 0)
                {
                    html.Append("<table border=\"1\">\n<tr><th>Metadata</th><th>Value</th></tr>\n");
                    foreach (var pair in operation.MetadataMap)
                    {
                        html.Append("<tr>");
                        AppendCells(html, pair.Key, pair.Value);
                        html.Append("</tr>\n");
                    }

                    html.Append("</table>\n");
                }

                // Operations without low-level entries stop here, after their own tables.
                if (operation.LowLevelOperations == null || operation.LowLevelOperations.Length == 0)
                {
                    continue;
                }

                html.Append("<table border=\"1\">\n<tr><th>Start time</th><th>End time</th><th>Low-level operation</th><th>User</th><th>Source</th><th>Successful</th><th>Details</th></tr>\n");
                foreach (var lowLevel in operation.LowLevelOperations)
                {
                    html.Append("<tr>");
                    // Fills six cells for the first six headers. The seventh, Details, is written
                    // by hand below.
                    AppendCells(html, Text(lowLevel.StartTime), Text(lowLevel.EndTime), lowLevel.Text, lowLevel.User, lowLevel.Source, Text(lowLevel.IsSuccessful));
                    html.Append("<td>");
                    // A null Details list leaves the cell empty.
                    foreach (var detail in lowLevel.Details ?? new OperationDetail[0])
                    {
                        // string.Join renders null fields as empty strings, so six nulls followed
                        // by Text "x" give six spaces and then x. Each detail ends with a line
                        // break.
                        html.Append(System.Net.WebUtility.HtmlEncode(string.Join(" ", detail.OperationDetailType, detail.TargetObjectType, detail.TargetObjectName, detail.PropertyName, detail.PreviousValue, detail.NewValue, detail.Text))).Append("<br/>");
                    }

                    html.Append("</td></tr>\n");
                }

                html.Append("</table>\n");
            }

            // Closes the body and html elements that AppendHeader opened.
            html.Append("</body>\n</html>\n");
            return html.ToString();
        }
    }
}
