// The Monitor snap-in's cmdlets (its SVC and DB cmdlets included) run as a user runs them: PowerShell
// hosted in-process, Obrotro.Monitor.Sdk imported, every cmdlet talking to the controller stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Obrotro.Monitor.Sdk;
using SnapIn.Tests;
using Xunit;

namespace MonXd.Tests
{
    public sealed class MonitorHostFixture : IDisposable
    {
        public SnapInHost Host { get; } = new SnapInHost("Obrotro.Monitor.Sdk.dll");

        public void Dispose() => Host.Dispose();
    }

    public class MonitorJobTests : IClassFixture<MonitorHostFixture>
    {
        private readonly SnapInHost host;

        public MonitorJobTests(MonitorHostFixture fixture) => host = fixture.Host;

        /// <summary>
        /// Runs the script and joins the messages of all its errors with " | "; a script that
        /// raises no error yields an empty string, so Assert.Contains then fails.
        /// </summary>
        private string Message(string script) => string.Join(" | ", host.Invoke(script).Errors.Select(e => e.Exception.Message));

        [Fact]
        public void Policy_GetsConditionTargetAndEmailAndIsRemovedSoftly()
        {
            // The class fixture shares one host across all tests here, so state persists between
            // them and each test creates policies under its own name.
            var uid = host.Run("(New-MonitorNotificationPolicy -Name Sessions -Enabled $true -IsSnmpEnabled $true).Uid").Single().BaseObject;
            host.Run($"Add-MonitorNotificationPolicyCondition -Uid {uid} -ConditionType SessionsConcurrentCount -AlertThreshold 10 -AlarmThreshold 20 -SearchWindow 00:15:00 -AlertSampleCount 3");
            // The doubled braces become PowerShell braces and the escaped quotes form a
            // double-quoted string, so the condition prints as "00:15:00 3".
            Assert.Equal("00:15:00 3", host.Run($"(Get-MonitorNotificationPolicy -Uid {uid}).Conditions[0] | % {{ \"$($_.SearchWindow) $($_.AlertSampleCount)\" }}").Single().ToString());
            // Before any address is added, EmailAddresses reads back as null, not as an empty
            // array.
            Assert.Null(host.Run($"(Get-MonitorNotificationPolicy -Uid {uid}).EmailAddresses").Single());
            host.Run($"Add-MonitorNotificationPolicyTargets -Uid {uid} -TargetKind User -TargetIds S-1-5-21-1-2-3-500");
            host.Run($"Add-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses admin@example.test -EmailCultureName en-US");
            var policy = host.Run($"Get-MonitorNotificationPolicy -Uid {uid}").Single();
            Assert.Equal("User", policy.Properties["TargetKind"].Value);
            Assert.Equal(new[] { "S-1-5-21-1-2-3-500" }, (string[])policy.Properties["TargetIds"].Value);
            Assert.Equal(new[] { "admin@example.test" }, (string[])policy.Properties["EmailAddresses"].Value);
            // The threshold comes back as a boxed int, so it compares equal to the literal 20.
            Assert.Equal(20, host.Run($"(Get-MonitorNotificationPolicy -Uid {uid}).Conditions[0].AlarmThreshold").Single().BaseObject);

            host.Run($"Set-MonitorNotificationPolicy -Uid {uid} -Description changed -Enabled $false");
            Assert.False((bool)host.Run("(Get-MonitorNotificationPolicy -Name Sessions).Enabled").Single().BaseObject);
            // Set changes only the parameters it is given, so the SNMP flag set at creation stays
            // true.
            Assert.True((bool)host.Run("(Get-MonitorNotificationPolicy -Name Sessions).IsSnmpEnabled").Single().BaseObject);
            host.Run($"Remove-MonitorNotificationPolicyTargets -Uid {uid} -TargetIds S-1-5-21-1-2-3-500; Remove-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses admin@example.test");
            host.Run($"Remove-MonitorNotificationPolicyConditions -Uid {uid} -Conditions SessionsConcurrentCount");
            // After its only condition is removed, Conditions reads back as null rather than as an
            // empty list.
            Assert.Null(host.Run($"(Get-MonitorNotificationPolicy -Uid {uid}).Conditions").Single());

            host.Run($"Remove-MonitorNotificationPolicy -Uid {uid}");
            Assert.Empty(host.Run($"Get-MonitorNotificationPolicy -Uid {uid}"));

            // The new policy is piped into the condition cmdlet, which binds it without an
            // explicit -Uid.
            host.Run("New-MonitorNotificationPolicy -Name Piped -Enabled $true | Add-MonitorNotificationPolicyCondition -ConditionType CpuUsage -AlertThreshold 70 -AlarmThreshold 90");
            Assert.Equal("CpuUsage", host.Run("(Get-MonitorNotificationPolicy -Name Piped).Conditions[0].ConditionType").Single().ToString());
        }

        [Fact]
        public void Policy_CheckedMistakesGiveErrors()
        {
            // This name is refused at creation, with the error reported through the pipeline
            // rather than thrown.
            Assert.Contains("Cannot create policy", Message("New-MonitorNotificationPolicy -Name 'Local Host Caching Alert'"));
            var uid = host.Run("(New-MonitorNotificationPolicy -Name Checked).Uid").Single().BaseObject;
            host.Run($"Add-MonitorNotificationPolicyCondition -Uid {uid} -ConditionType CpuUsage -AlertThreshold 70 -AlarmThreshold 90");
            // The target kind User requires each id to parse as a SID, so "nobody" is rejected.
            Assert.Contains("valid user Sid", Message($"Add-MonitorNotificationPolicyTargets -Uid {uid} -TargetKind User -TargetIds nobody"));
            // An unknown Uid gives an error carrying the NotificationRuleGroupDoesNotExist code.
            Assert.Contains("NotificationRuleGroupDoesNotExist", Message("Set-MonitorNotificationPolicy -Uid 99999 -Description x"));
        }

        [Fact]
        public void Policy_EmailAddressAddedTwiceIsKeptOnceAndUnknownCultureIsRefused()
        {
            var uid = host.Run("(New-MonitorNotificationPolicy -Name Recipients -Enabled $true).Uid").Single().BaseObject;
            // Reads the policy again on each call so every assertion sees the current list.
            string[] Emails() => (string[])host.Run($"Get-MonitorNotificationPolicy -Uid {uid}").Single().Properties["EmailAddresses"].Value;
            host.Run($"Add-MonitorNotificationPolicyCondition -Uid {uid} -ConditionType CpuUsage -AlertThreshold 70 -AlarmThreshold 90");
            host.Run($"Add-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses admin@example.test -EmailCultureName en-US");
            // Adding admin again with ops stores only ops as new, leaving two addresses in their
            // order of first addition.
            host.Run($"Add-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses admin@example.test, ops@example.test -EmailCultureName en-US");
            Assert.Equal(new[] { "admin@example.test", "ops@example.test" }, Emails());
            host.Run($"Remove-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses admin@example.test");
            Assert.Equal(new[] { "ops@example.test" }, Emails());

            Assert.Contains("Invalid Format for Email Culture Name", Message($"Add-MonitorNotificationPolicyEmailAddresses -Uid {uid} -EmailAddresses dev@example.test -EmailCultureName xx-nowhere"));
            // The refused culture adds nothing, so the list is still just ops.
            Assert.Equal(new[] { "ops@example.test" }, Emails());
        }

        [Fact]
        public void Servers_KeepPasswordsApartAndTestSendsMail()
        {
            // The sink stops listening when the method ends.
            using var sink = new SmtpSink();
            // The next script uses $cred from this one, so it must run in the same session.
            host.Run("$cred = New-Object PSCredential('mailer', (ConvertTo-SecureString 'p4ssw0rd!' -AsPlainText -Force))");
            host.Run($"Set-MonitorNotificationEmailServerConfiguration -ProtocolType Smtp -ServerName 127.0.0.1 -PortNumber {sink.Port} -SenderEmailAddress monitor@example.test -RequiresAuthentication $true -Credential $cred");
            Assert.Equal("mailer", host.Run("(Get-MonitorNotificationEmailServerConfiguration).Credential.UserName").Single().BaseObject);
            // The stored password is not returned on read; only the user name comes back.
            Assert.Equal(0, host.Run("(Get-MonitorNotificationEmailServerConfiguration).Credential.Password.Length").Single().BaseObject);

            // Authentication is off here, so the exchange to the sink needs no AUTH step.
            host.Run($"Test-MonitorNotificationEmailServerConfiguration -ProtocolType Smtp -ServerName 127.0.0.1 -PortNumber {sink.Port} -SenderEmailAddress monitor@example.test -RequiresAuthentication $false -EmailAddresses admin@example.test");
            // The sink records raw SMTP lines, so the recipient appears exactly as the client sent
            // it.
            Assert.Contains("RCPT TO:<admin@example.test>", sink.Lines);

            host.Run("Set-MonitorNotificationSnmpServerConfiguration -ServerName 127.0.0.1 -PortNumber 162 -SnmpSender mon -Protocol V3 -AuthPasswordProtocol MD5 -AuthPassword (ConvertTo-SecureString 'authpass123' -AsPlainText -Force)");
            var snmp = host.Run("Get-MonitorNotificationSnmpServerConfiguration").Single();
            Assert.Equal("MD5", snmp.Properties["AuthPasswordProtocol"].Value.ToString());
            // The SNMP password is likewise not read back.
            Assert.Null(snmp.Properties["AuthPassword"].Value);
            // A five-character auth password is refused; the assertion matches the cmdlet's
            // message text as a substring.
            Assert.Contains("lenght should greater than 8", Message("Set-MonitorNotificationSnmpServerConfiguration -AuthPasswordProtocol MD5 -AuthPassword (ConvertTo-SecureString 'short' -AsPlainText -Force)"));
        }

        [Fact]
        public void Configuration_IsSetAndReadBack()
        {
            host.Run("Set-MonitorConfiguration -GroomSessionsRetentionDays 30");
            // Compared as text so the test does not depend on the numeric type returned.
            Assert.Equal("30", host.Run("(Get-MonitorConfiguration).GroomSessionsRetentionDays").Single().ToString());
            // Even an unknown toggle name yields a bool rather than an error.
            Assert.IsType<bool>(host.Run("Get-MonitorFeatureToggleStatus -FeatureToggleName NoSuchToggle").Single().BaseObject);
        }

        [Fact]
        public void Events_AreSentAsTheCmdletsBuildThem()
        {
            var end = new DateTime(2026, 12, 1, 10, 0, 0);
            // The s format sends 2026-12-01T10:00:00, and the cmdlet reports success as true.
            Assert.Equal(true, host.Run($"New-MonitorLhcReports -EndDate '{end:s}' -Duration 90 -MachineInZoneCount 3 -MachineRegisteredCount 2 -ReconnectedSessionCount 0 -SessionBrokeredCount 4 -ZoneName z1 -ControllerName ddc1").Single().BaseObject);
            // The start is derived from the end and the duration: 10:00 less 90 minutes is 08:30.
            Assert.Equal(end.AddMinutes(-90), host.Store.All<MonitorLhcReport>().Single(r => r.ControllerName == "ddc1").StartDate);
            host.Run("New-MonitorCssEventNotification -Mode 1 -Level 2 -SourceMachineName ddc1 -ResourceLocId ([guid]::NewGuid()) -NotificationTime (Get-Date)");
            host.Run("New-MonitorCloudConnectorServiceStatus -ServiceStatus Up -ConnectorName cc1 -ZoneName z1");
            // The CSS event and the connector status are each checked through one stored field.
            Assert.Equal(("ddc1", "z1"), (host.Store.All<MonitorNotificationCssEvent>().Single().SourceMachineName, host.Store.All<MonitorCloudConnectorServiceStatus>().Single().ZoneName));
        }

        [Fact]
        public void ServiceAndDataStore_Answer()
        {
            // Read as text through ToString, since the status comes back as an enum.
            Assert.Equal("DBUnconfigured", host.Run("(Get-MonitorServiceStatus).ServiceStatus").Single().BaseObject.ToString());
            Assert.Equal("Site", host.Run("(Get-MonitorDataStore).DataStore").Single().BaseObject);
        }

        /// <summary>A loopback SMTP sink: accepts every command and mail, and records the lines it got.</summary>
        private sealed class SmtpSink : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free loopback port, which Port reports once Start has
            /// run.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

            public SmtpSink()
            {
                listener.Start();
                // Serving runs in the background so the test thread can go on to drive the client.
                Task.Run(Serve);
            }

            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            public List<string> Lines { get; } = new List<string>();

            private async Task Serve()
            {
                // Only one connection is accepted; once it ends, the sink answers nothing more.
                using var client = await listener.AcceptTcpClientAsync();
                using var stream = client.GetStream();
                using var reader = new StreamReader(stream);
                // SMTP requires CRLF line endings, and AutoFlush sends each reply at once so the
                // client is not left waiting.
                using var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                // The 220 greeting is needed before a client will send its first command.
                await writer.WriteLineAsync("220 sink");
                // True while reading the message body after DATA.
                var data = false;
                for (var line = await reader.ReadLineAsync(); line != null; line = await reader.ReadLineAsync())
                {
                    // The test thread reads Lines while this loop adds to it, so writes are
                    // locked.
                    lock (Lines)
                    {
                        Lines.Add(line);
                    }

                    // Only the first four characters name the command, so "RCPT TO:<x>" gives
                    // RCPT; shorter lines such as "." are used whole.
                    var verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                    if (data)
                    {
                        // Body lines are recorded but not answered until a lone "." ends the
                        // message, which gets 250.
                        data = line != ".";
                        if (!data)
                        {
                            await writer.WriteLineAsync("250 ok");
                        }
                    }
                    else if (verb == "DATA")
                    {
                        data = true;
                        await writer.WriteLineAsync("354 go");
                    }
                    else if (verb == "QUIT")
                    {
                        await writer.WriteLineAsync("221 bye");
                        return;
                    }
                    else
                    {
                        // Every other command, including EHLO, MAIL and RCPT, is accepted with
                        // 250.
                        await writer.WriteLineAsync("250 ok");
                    }
                }
            }

            /// <summary>
            /// Stopping the listener frees the port when the test ends.
            /// </summary>
            public void Dispose() => listener.Stop();
        }
    }
}
