// The Log snap-in's cmdlets run as a user runs them: PowerShell hosted in-process,
// Obrotro.ConfigurationLogging.Sdk imported, every cmdlet talking to the controller stand-in.
using System;
using System.IO;
using System.Linq;
using SnapIn.Tests;
using Xunit;

namespace Log.Tests
{
    public sealed class LogHostFixture : IDisposable
    {
        /// <summary>
        /// Loads two assemblies into one host, so the Config cmdlets used by the zone test can log
        /// their changes under a high-level operation started by this snap-in.
        /// </summary>
        public LogHostFixture() => Host = new SnapInHost("Obrotro.ConfigurationLogging.Sdk.dll", "Obrotro.Configuration.Sdk.dll");

        public SnapInHost Host { get; }

        public void Dispose() => Host.Dispose();
    }

    /// <summary>
    /// xUnit builds one LogHostFixture for this class and hands the same host to every test, so the
    /// log store, the site settings and the runspace variables persist from test to test. xUnit
    /// does not fix the test order, so each test picks out its own records by their id, their text
    /// or a date range no other test uses.
    /// </summary>
    public class LogJobTests : IClassFixture<LogHostFixture>
    {
        private readonly SnapInHost host;

        public LogJobTests(LogHostFixture fixture) => host = fixture.Host;

        /// <summary>
        /// Returns the errors of one script as "ErrorId: message" joined with " | ", or an empty
        /// string when there are none. PowerShell's FullyQualifiedErrorId is "ErrorId,CommandName",
        /// so the split keeps only the id; for example "X.InvalidParameter,Set-LogSite" becomes
        /// "X.InvalidParameter".
        /// </summary>
        private string Error(string script) => string.Join(" | ", host.Invoke(script).Errors.Select(e => e.FullyQualifiedErrorId.Split(',')[0] + ": " + e.Exception.Message));

        /// <summary>
        /// Single throws unless the script writes exactly one object. BaseObject unwraps the
        /// PSObject, so asserts compare plain strings, numbers and ids.
        /// </summary>
        private object Value(string script) => host.Run(script).Single().BaseObject;

        [Fact]
        public void HighLevelOperation_IsStartedLoggedGivenMetadataAndStopped()
        {
            // The id is put into later scripts as text, and PowerShell converts it back when it
            // binds the -Id and -LoggingId parameters.
            var id = Value("$h = Start-LogHighLevelOperation -Text 'Create catalog' -Source Studio -StartTime (Get-Date).AddMinutes(-5) -OperationType AdminActivity -TargetTypes Catalog -Parameters @{Name='cat1'}; $h.Id");
            // Because of -LoggingId, the locale change is logged as a low-level operation under
            // this high-level operation, and the check at the end of the test looks for it. The
            // doubled braces in the C# string give a literal @{site='nyc'} hashtable.
            host.Run($"Set-LogSite -Locale de -LoggingId {id}; Set-LogHighLevelOperationMetadata -Id {id} -Name owner -Value ann; Set-LogHighLevelOperationMetadata -Id {id} -Map @{{site='nyc'}}");
            // Stopping with failure sets IsSuccessful to false and fills EndTime, which the next
            // asserts check.
            host.Run($"Stop-LogHighLevelOperation -HighLevelOperationId {id} -IsSuccessful $false");

            var operation = host.Run($"Get-LogHighLevelOperation -Id {id}").Single();
            Assert.Equal("Create catalog", operation.Properties["Text"].Value);
            Assert.Equal(false, operation.Properties["IsSuccessful"].Value);
            Assert.NotNull(operation.Properties["EndTime"].Value);
            // The -Parameters hashtable given at start is stored and can be read back by key.
            Assert.Equal("cat1", Value($"(Get-LogHighLevelOperation -Id {id}).Parameters['Name']"));
            // Filtering on type and text must find only this operation, because Value fails on any
            // second match.
            Assert.Equal(id, Value("Get-LogHighLevelOperation -OperationType AdminActivity -Text 'Create catalog' | % Id"));
            host.Run($"Get-LogHighLevelOperation -Id {id} | Remove-LogHighLevelOperationMetadata -Name owner");
            // Keys has exactly one entry only if 'owner' was removed and 'site', added through
            // -Map, was kept.
            Assert.Equal("site", Value($"(Get-LogHighLevelOperation -Id {id}).MetadataMap.Keys"));

            // The logged change is a low-level operation of the high-level one, with its property change; the Get
            // cmdlets leave out what started after the current second, so the check waits for the next one.
            host.Run("Start-Sleep -Milliseconds 1100");
            // 'Set site' is the text under which the Set-LogSite change above was logged.
            var change = host.Run($"Get-LogLowLevelOperation -HighLevelOperationId {id} -Text 'Set site'").Single();
            // The low-level operation takes its Source from the high-level operation that
            // -LoggingId named.
            Assert.Equal("Studio", change.Properties["Source"].Value);
            // Details lists one entry per changed property, and the -Locale change is recorded
            // under the property name LoggingLocale.
            Assert.Equal("de", Value($"(Get-LogLowLevelOperation -HighLevelOperationId {id} -Text 'Set site').Details | ? PropertyName -eq LoggingLocale | % NewValue"));
        }

        [Fact]
        public void OtherServicesChanges_AreLoggedUnderTheirHighLevelOperation()
        {
            var id = Value("(Start-LogHighLevelOperation -Text 'Add zone' -Source Studio).Id");
            // The Config snap-in's cmdlet accepts -LoggingId as well, so the new zone is logged
            // under this operation. The pause has the same reason as in the test above.
            host.Run($"New-ConfigZone -Name Logged -Description first -LoggingId {id}; Start-Sleep -Milliseconds 1100");
            var change = host.Run($"Get-LogLowLevelOperation -HighLevelOperationId {id}").Single();
            // SourceSdk records which snap-in made the change, here the Config one.
            Assert.Equal("Config", change.Properties["SourceSdk"].Value);
            Assert.Equal("first", Value($"(Get-LogLowLevelOperation -HighLevelOperationId {id}).Details | ? PropertyName -eq Description | % NewValue"));
            // A fresh Guid names no started operation, so logging fails and the cmdlet reports
            // ConfigurationLoggingError.
            Assert.StartsWith("Obrotro.XDPowerShell.Status.ConfigurationLoggingError", Error($"New-ConfigZone -Name Refused -LoggingId {Guid.NewGuid()}"));
            // The zone must not exist afterwards: when logging fails, the change itself is
            // refused.
            Assert.Empty(host.Run("Get-ConfigZone -Name Refused"));
        }

        [Fact]
        public void Site_IsSetAndGivenMetadata()
        {
            // Mandatory and the purge days are set together here. The state goes back to Enabled
            // further down because later tests share this site.
            host.Run("Set-LogSite -State Mandatory -LoggingDBPurgeDurationDays 30");
            // -PassThru makes Set-LogSite return the updated site.
            Assert.Equal("ja", Value("(Set-LogSite -Locale ja -PassThru).Locale"));
            var site = host.Run("Get-LogSite").Single();
            // State is an enum, so it is compared by its name.
            Assert.Equal("Mandatory", site.Properties["State"].Value.ToString());
            Assert.Equal("ja", site.Properties["Locale"].Value);
            Assert.Equal(30, site.Properties["LoggingDBPurgeDurationDays"].Value);
            host.Run("Set-LogSite -State Enabled");

            // The -Map call overwrites a=1 with '3' and adds b, so 'a' then reads '3'.
            host.Run("Set-LogSiteMetadata -Name a -Value 1; Set-LogSiteMetadata -Map @{b='2'; a='3'}");
            Assert.Equal("3", Value("(Get-LogSite).MetadataMap['a']"));
            // Both keys are removed, even though b is given with an empty value in -Map.
            host.Run("Remove-LogSiteMetadata -Name a; Remove-LogSiteMetadata -Map @{b=''}");
            Assert.Empty(host.Run("(Get-LogSite).MetadataMap.Keys"));
        }

        [Fact]
        public void Summary_CountsOperationsPerInterval()
        {
            // Two starts fall in the 10:00 minute and two in the 10:02 minute, and the last of
            // them is never stopped.
            foreach (var (start, stop) in new[] { ("10:00:00", true), ("10:00:30", true), ("10:02:00", true), ("10:02:10", false) })
            {
                host.Run($"$h = Start-LogHighLevelOperation -Text summary -Source Tests -StartTime ([datetime]'2001-01-01 {start}')" + (stop ? "; Stop-LogHighLevelOperation -HighLevelOperationId $h.Id -IsSuccessful $true" : string.Empty));
            }

            const string Range = "Get-LogSummary -StartDateRange ([datetime]'2001-01-01 10:00') -EndDateRange ([datetime]'2001-01-01 11:00') -IntervalSeconds 60";
            // The result is a dictionary keyed by interval, and sorting the keys fixes the order.
            // The unstopped operation is left out, giving 10:00→2 and 10:02→1. The empty 10:01
            // minute adds no entry, so only two values come back.
            Assert.Equal(new object[] { 2, 1 }, host.Run($"({Range}).GetEnumerator() | Sort-Object Key | % Value").Select(v => v.BaseObject));
            // -IncludeIncomplete counts the unstopped 10:02:10 operation too, so the 10:02
            // interval has 2.
            Assert.Equal(new object[] { 2, 2 }, host.Run($"({Range} -IncludeIncomplete).GetEnumerator() | Sort-Object Key | % Value").Select(v => v.BaseObject));
        }

        [Fact]
        public void Reports_AreWrittenAsCsvAndHtmlFiles()
        {
            // A new folder under the temp path, so the report files of earlier runs can't satisfy
            // the asserts.
            var folder = Directory.CreateTempSubdirectory("logreport").FullName;
            // The angle brackets in the text let the HTML check below see whether it was encoded.
            var id = Value("$h = Start-LogHighLevelOperation -Text 'Report <me>' -Source Studio -StartTime ([datetime]'2002-03-04 05:06:07'); $h.Id");
            // The purge-days change is logged under this operation, which gives the report a
            // low-level row with the detail new value '7'.
            host.Run($"Set-LogSite -LoggingDBPurgeDurationDays 7 -LoggingId {id}; Stop-LogHighLevelOperation -HighLevelOperationId {id} -IsSuccessful $true");
            const string Range = "-StartDateRange ([datetime]'2002-03-04') -EndDateRange ([datetime]'2002-03-05')";

            // The CSV cmdlet writes one named file. The HTML cmdlet writes Summary.html and
            // Details.html into the folder it is given.
            host.Run($"Export-LogReportCsv -OutputFile '{folder}/report.csv' {Range}; Export-LogReportHtml -OutputDirectory '{folder}' {Range}");

            var rows = host.Run($"Import-Csv '{folder}/report.csv'");
            // Every row repeats its high-level operation's text next to the low-level and detail
            // columns, so the first row already carries it.
            Assert.Equal("Report <me>", rows[0].Properties["High Level Operation Text"].Value);
            Assert.Contains(rows, r => (string)r.Properties["Low Level Operation Text"].Value == "Set site");
            Assert.Contains(rows, r => (string)r.Properties["Operation Detail New Value"].Value == "7");
            // The summary holds the text HTML-encoded: '<' and '>' become entities.
            Assert.Contains("Report &lt;me&gt;", File.ReadAllText(Path.Combine(folder, "Summary.html")));
            Assert.Contains("LoggingDBPurgeDurationDays", File.ReadAllText(Path.Combine(folder, "Details.html")));
        }

        [Fact]
        public void CsvReport_ReadsEveryBatchOfOperations()
        {
            // The cmdlet asks for 1000 operations a call: the 1001st comes with the second batch.
            host.Run("1..1001 | % { $null = Start-LogHighLevelOperation -Text \"bulk $_\" -Source Tests -StartTime ([datetime]'2003-01-01').AddSeconds($_) }");
            // -RawReport writes the CSV text to the pipeline instead of a file, and
            // ConvertFrom-Csv turns it into rows.
            var csv = host.Run("Export-LogReportCsv -RawReport -StartDateRange ([datetime]'2003-01-01') -EndDateRange ([datetime]'2003-01-02') | ConvertFrom-Csv");
            // These operations have no low-level changes, so there is one row each, 1001 in all.
            Assert.Equal(1001, csv.Count);
            // The start times rise by one second each, and the last row is the 1001st operation,
            // which arrives only with the second batch.
            Assert.Equal("bulk 1001", csv[^1].Properties["High Level Operation Text"].Value);
        }

        [Fact]
        public void Service_IsListedGivenMetadataAndReset()
        {
            Assert.Contains("ConfigLoggingDBPurge", host.Run("Get-LogServiceAddedCapability").Select(c => c.BaseObject));
            // The instance address ends with the logging service path.
            Assert.EndsWith("/Obrotro/ConfigurationLoggingService/v1", (string)Value("(Get-LogServiceInstance).Address"));
            host.Run("$s = Get-LogService; Set-LogServiceMetadata -ServiceHostId $s.ServiceHostId -Name k -Value v | Out-Null");
            Assert.Equal("v", Value("(Get-LogService).MetadataMap['k']"));
            host.Run("Remove-LogServiceMetadata -ServiceHostId (Get-LogService).ServiceHostId -Name k; Reset-LogEnabledFeatureList");
            // The count is 0 only if 'k' was the only metadata entry and its removal held.
            Assert.Equal(0, Value("(Get-LogService).MetadataMap.Count"));
            // The script block edits each service instance's account and SID and passes the same
            // object on, so the reset cmdlet gets the edited instances from the pipeline.
            host.Run("Get-LogServiceInstance | % { $_.ServiceAccount = 'DOMAIN\\svc'; $_.ServiceAccountSid = 'S-1-5-20'; $_ } | Reset-LogServiceGroupMembership");
        }

        [Fact]
        public void DataStore_IsConnectedTestedAndReset()
        {
            // With no connection string, the service status reads DBUnconfigured.
            host.Run("Set-LogDBConnection -DBConnection $null");
            Assert.Equal("DBUnconfigured", Value("Get-LogServiceStatus").ToString());
            host.Run("Set-LogDBConnection -DBConnection 'Server=db1;Database=Log' | Out-Null; Set-LogDBCredentials -Credentials ([pscredential]::new('sa', (ConvertTo-SecureString x -AsPlainText -Force)))");
            // A connection string plus credentials brings the status to OK.
            Assert.Equal("OK", Value("Get-LogServiceStatus").ToString());
            Assert.Equal("Server=db1;Database=Log", Value("Get-LogDBConnection"));
            // Testing a connection string returns a status and does not replace the stored string,
            // which the next asserts still read.
            Assert.Equal("InvalidDBConnectionString", Value("Test-LogDBConnection -DBConnection nonsense").ToString());
            Assert.NotEmpty((string)Value("Get-LogDBSchema -DatabaseName Log -ServiceGroupName Log"));
            // Value returns a Version object, and Version equality compares its four parts.
            Assert.Equal(new Version(1, 0, 0, 0), Value("Get-LogInstalledDBVersion"));

            host.Run("Reset-LogDataStore -DataStore Logging | Out-Null");
            // Resetting the Logging data store keeps the connection string set above.
            Assert.Equal("Server=db1;Database=Log", Value("Get-LogDataStore | ? DataStore -eq Logging | % ConnectionString"));
            Assert.StartsWith("Obrotro.XDPowerShell.Status.UnknownDataStore", Error("Reset-LogDataStore -DataStore Nope"));
        }

        [Fact]
        public void UnknownOperations_GiveTheirStatusErrors()
        {
            var unknown = Guid.NewGuid();
            // Both the status id and the message of the error are fixed, so the whole string is
            // compared.
            Assert.Equal("Obrotro.XDPowerShell.ConfigurationLoggingStatus.UnknownHighLevelOperation: The high-level operation is unknown.", Error($"Stop-LogHighLevelOperation -HighLevelOperationId {unknown} -IsSuccessful $true"));
            Assert.Contains("UnknownHighLevelOperation", Error($"Set-LogSite -Locale es -LoggingId {unknown}"));
            // The failed logging call also blocks the locale change, so the site keeps its earlier
            // locale.
            Assert.NotEqual("es", Value("(Get-LogSite).Locale"));
        }

        [Fact]
        public void CheckedMistakes_AreRefusedBeforeAnyCall()
        {
            // NotSupported and Unknown are enum values that can't be set. The error is
            // InvalidParameter, not a status returned from a call.
            Assert.Equal("Obrotro.XDPowerShell.Status.InvalidParameter: The logging state cannot be set to NotSupported.", Error("Set-LogSite -State NotSupported"));
            Assert.Equal("Obrotro.XDPowerShell.Status.InvalidParameter: The logging state cannot be set to Unknown.", Error("Set-LogSite -State Unknown"));
            var id = Value("(Start-LogHighLevelOperation -Text mistakes -Source Tests).Id");
            // A key containing ':' fails PowerShell's validation of -Map before the cmdlet body
            // runs.
            Assert.Contains("Cannot validate contents on Map", Error($"Set-LogHighLevelOperationMetadata -Id {id} -Map @{{'a:b'='1'}}"));
            // The parent folder is a fresh Guid that doesn't exist, so creating 'missing' inside
            // it fails. The cmdlet wraps the DirectoryNotFoundException in its own status.
            Assert.StartsWith("Obrotro.XDPowerShell.ConfigurationLoggingStatus.ReportFileOrDirectoryCreationFailed: The report file or directory could not be created: System.IO.DirectoryNotFoundException",
                Error($"Export-LogReportHtml -OutputDirectory '{Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "missing")}'"));
        }
    }
}
