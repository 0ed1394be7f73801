/*
 * Builds a one-table HTML summary page from the high-level operations and owns the helpers that
 * HtmlDetailsReportTemplate also uses. AppendHeader opens the document and writes the title and
 * report facts. AppendCells writes encoded td cells, and Text turns a value into current-culture
 * text. A caller sets the properties and calls TransformText, which writes the header, the table
 * and the closing tags in that order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace Obrotro.ConfigurationLogging.Sdk.Cmdlets.Reporting
{
    /// <summary>
    /// Summary report: a header with site, range, user and date, then one table row per high-level operation.
    /// </summary>
    public class HtmlSummaryReportTemplate
    {
        public IEnumerable<HighLevelOperation> HighLevelOperations { get; set; }

        public string ReportStartTime { get; set; }

        public string ReportEndTime { get; set; }

        public string ReportingUser { get; set; }

        public string SiteName { get; set; }

        public string ReportDate { get; set; }

        public string TransformText()
        {
            var html = new StringBuilder();
            AppendHeader(html, "Configuration Logging Summary Report", SiteName, ReportStartTime, ReportEndTime, ReportingUser, ReportDate);
            html.Append("<table border=\"1\">\n<tr><th>Start time</th><th>End time</th><th>Operation</th><th>Type</th><th>User</th><th>Source</th><th>Successful</th></tr>\n");
            // A null list yields a table with only its header row.
            foreach (var operation in HighLevelOperations ?? new HighLevelOperation[0])
            {
                html.Append("<tr>");
                // Writes seven cells in the order of the seven headers above.
                AppendCells(html, Text(operation.StartTime), Text(operation.EndTime), operation.Text, operation.OperationType.ToString(), operation.User, operation.Source, Text(operation.IsSuccessful));
                html.Append("</tr>\n");
            }

            // Closes the table, then the body and html elements that AppendHeader opened.
            html.Append("</table>\n</body>\n</html>\n");
            return html.ToString();
        }

        internal static void AppendHeader(StringBuilder html, string title, string siteName, string startTime, string endTime, string user, string date)
        {
            // Opens html, head and body but closes only head, so every TransformText must append
            // the closing body and html tags.
            html.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"/><title>").Append(WebUtility.HtmlEncode(title)).Append("</title></head>\n<body>\n");
            html.Append("<h1>").Append(WebUtility.HtmlEncode(title)).Append("</h1>\n<p>");
            html.Append("Site: ").Append(WebUtility.HtmlEncode(siteName)).Append("<br/>\n");
            html.Append("Report range: ").Append(WebUtility.HtmlEncode(startTime)).Append(" - ").Append(WebUtility.HtmlEncode(endTime)).Append("<br/>\n");
            html.Append("Reporting user: ").Append(WebUtility.HtmlEncode(user)).Append("<br/>\n");
            html.Append("Report date: ").Append(WebUtility.HtmlEncode(date)).Append("</p>\n");
        }

        internal static void AppendCells(StringBuilder html, params string[] cells)
        {
            foreach (var cell in cells)
            {
                // A null cell becomes an empty td, which keeps the columns aligned with the
                // headers.
                html.Append("<td>").Append(WebUtility.HtmlEncode(cell ?? string.Empty)).Append("</td>");
            }
        }

        internal static string Text(object value)
        {
            // Uses Convert.ToString with the current culture, so times and numbers follow the
            // running thread's culture, and bools give True or False.
            return value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
