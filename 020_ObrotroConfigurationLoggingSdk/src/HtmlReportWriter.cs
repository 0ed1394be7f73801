using Obrotro.ConfigurationLogging.Sdk.Cmdlets.Reporting;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obrotro.ConfigurationLogging.Sdk.Reports
{
    public static class HtmlReportWriter
    {
        public static string SummaryFromSdkObjects(IEnumerable<HighLevelOperation> highLevelOperations, DateTime reportDataStartTime, DateTime reportDataEndTime, string siteName)
        {
            var reportTextTransform = new HtmlSummaryReportTemplate
            {
                HighLevelOperations = highLevelOperations,
                ReportStartTime = reportDataStartTime.ToString(CultureInfo.CurrentCulture),
                ReportEndTime = reportDataEndTime.ToString(CultureInfo.CurrentCulture),
                ReportingUser = GetReportingUser(),
                SiteName = siteName
            };
            
            // UtcNow followed by ToLocalTime gives the current moment in the machine's local zone.
            DateTime dt = DateTime.UtcNow;
            dt = dt.ToLocalTime();
            reportTextTransform.ReportDate = dt.ToString(CultureInfo.CurrentCulture);

            return reportTextTransform.TransformText();
        }

        public static string DetailsFromSdkObjects(IEnumerable<HighLevelOperation> highLevelOperations, DateTime reportDataStartTime, DateTime reportDataEndTime, string siteName)
        {
            var reportTextTransform = new HtmlDetailsReportTemplate
            {
                HighLevelOperations = highLevelOperations,
                ReportStartTime = reportDataStartTime.ToString(CultureInfo.CurrentCulture),
                ReportEndTime = reportDataEndTime.ToString(CultureInfo.CurrentCulture),
                ReportingUser = GetReportingUser(),
                SiteName = siteName
            };

            DateTime dt = DateTime.UtcNow;
            dt = dt.ToLocalTime();
            reportTextTransform.ReportDate = dt.ToString(CultureInfo.CurrentCulture);

            return reportTextTransform.TransformText();
        }

        private static string GetReportingUser()
        {
            // Uses the identity of the process that runs the cmdlet, joined with a single
            // backslash.
            return string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", Environment.UserDomainName, Environment.UserName);
        }
    }
}
