/*
 * Defines a "Cc" snap-in's four shared service, database and task cmdlets by subclassing the
 * common base cmdlets with one constants object, registers them in a fresh PowerShell session and
 * runs them against a LoopbackService that answers each operation with a canned reply. Each test
 * checks what the cmdlet writes or throws and, where it matters, the request the service captured.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Xml.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>
    /// The shared service, database and task cmdlets as a snap-in derives them (prefix "Cc"), run in
    /// PowerShell against the loopback service.
    /// </summary>
    public class CmdletBaseTests
    {
        /// <summary>
        /// One shared instance supplies every cmdlet's service type, endpoint path, status codes
        /// and a log that discards output.
        /// </summary>
        private sealed class CcConstants : IConstants
        {
            public static readonly CcConstants Instance = new CcConstants();

            public string ServiceType => "Cc";

            /// <summary>
            /// The service-status test expects requests at "/Obrotro/CcContract/v1", so this path
            /// sits directly under the admin address.
            /// </summary>
            public string EndpointAddress => "Obrotro/CcContract/v1";

            public IFmaLog Log => FmaNullLog.Instance;

            public StatusCodes StatusCodes { get; } = new StatusCodes("CcStatus", null, CultureInfo.InvariantCulture);

            public string ServiceName => "Cc";
        }

        [Cmdlet(VerbsCommon.Get, "CcServiceStatus")]
        public sealed class GetCcServiceStatusCommand : GetServiceStatusCommand
        {
            public GetCcServiceStatusCommand() : base(CcConstants.Instance) { }
        }

        [Cmdlet(VerbsCommon.Get, "CcDBConnection")]
        public sealed class GetCcDBConnectionCommand : GetDBConnectionCommand
        {
            public GetCcDBConnectionCommand() : base(CcConstants.Instance) { }
        }

        [Cmdlet(VerbsDiagnostic.Test, "CcDBConnection", DefaultParameterSetName = "DB Connections")]
        public sealed class TestCcDBConnectionCommand : TestDBConnectionMultipleCommand
        {
            public TestCcDBConnectionCommand() : base(CcConstants.Instance) { }
        }

        [Cmdlet(VerbsLifecycle.Stop, "CcTask")]
        public sealed class StopCcTaskCommand : StopTaskCommand
        {
            public StopCcTaskCommand() : base(CcConstants.Instance) { }
        }

        /// <summary>
        /// The cmdlet types are nested test classes and are not loaded from any module, so each is
        /// registered by hand; without this, AddCommand could not resolve their names.
        /// </summary>
        private static PowerShell Shell()
        {
            var state = InitialSessionState.CreateDefault();
            foreach (var type in new[] { typeof(GetCcServiceStatusCommand), typeof(GetCcDBConnectionCommand), typeof(TestCcDBConnectionCommand), typeof(StopCcTaskCommand) })
            {
                var attribute = (CmdletAttribute)Attribute.GetCustomAttribute(type, typeof(CmdletAttribute));
                // The name is built from the type's own CmdletAttribute, so Get and
                // CcServiceStatus give "Get-CcServiceStatus" and stay in step with the attribute.
                state.Commands.Add(new SessionStateCmdletEntry(attribute.VerbName + "-" + attribute.NounName, type, null));
            }

            return PowerShell.Create(state);
        }

        [Fact]
        public void ServiceStatus_ComesFromTheService()
        {
            using var service = new LoopbackService();
            service.Reply("GetServiceStatus", LoopbackService.SuccessRecord, "<status>DBUnconfigured</status>");
            using var ps = Shell();

            var output = ps.AddCommand("Get-CcServiceStatus").AddParameter("AdminAddress", service.Address).Invoke();

            Assert.Equal("DBUnconfigured", output.Single().BaseObject.ToString());
            // Take returns the first captured request, which proves the cmdlet called the endpoint
            // path from CcConstants.
            Assert.Equal("/Obrotro/CcContract/v1", service.Requests.Take().Path);
        }

        [Fact]
        public void DBConnection_IsWrittenOnlyOnSuccess()
        {
            using var service = new LoopbackService();
            service.Reply("GetDBConnection", LoopbackService.SuccessRecord, "<connectionString>Server=db1;Database=Cc</connectionString>");
            using var ps = Shell();

            var output = ps.AddCommand("Get-CcDBConnection").AddParameter("AdminAddress", service.Address).Invoke();
            Assert.Equal("Server=db1;Database=Cc", output.Single().BaseObject);

            // The same PowerShell object still holds Get-CcDBConnection, so the next Invoke reruns
            // it; replacing "Success" in the record makes the service report failure while still
            // sending a connection string.
            service.Reply("GetDBConnection", LoopbackService.SuccessRecord.Replace("Success", "Failed"), "<connectionString>Server=db2</connectionString>");
            var failed = new PSDataCollection<PSObject>();
            // Passing an output collection lets the test confirm that the failed call wrote
            // nothing before it threw, not even the "Server=db2" string.
            Assert.Throws<CmdletInvocationException>(() => ps.Invoke(null, failed));
            Assert.Empty(failed);
        }

        [Fact]
        public void TestDBConnection_TakesLoginPasswordAndDataStoreByPosition()
        {
            using var service = new LoopbackService();
            service.Reply("TestDBConnection", LoopbackService.SuccessRecord, "<status>OK</status>");
            using var ps = Shell();
            // NetworkCredential is used only to turn "pw" into the SecureString that the password
            // parameter takes.
            var password = new NetworkCredential(string.Empty, "pw").SecurePassword;

            // Four bare arguments bind by position as connection string, login, password and data
            // store, so their order here is the order under test.
            var output = ps.AddCommand("Test-CcDBConnection").AddArgument("Server=db1;Database=Cc").AddArgument("sa").AddArgument(password).AddArgument("Logging")
                .AddParameter("AdminAddress", service.Address).Invoke();

            Assert.Equal("OK", output.Single().Properties["ServiceStatus"].Value.ToString());
            XNamespace tempuri = "http://tempuri.org/";
            var call = service.Requests.Take().Envelope.Root.Element(LoopbackService.Soap + "Body").Element(tempuri + "TestDBConnection");
            // Only login and dataStore are read back from the SOAP body; the password's presence
            // in the envelope is not checked.
            Assert.Equal(new[] { "sa", "Logging" }, new[] { call.Element(tempuri + "login").Value, call.Element(tempuri + "dataStore").Value });
        }

        [Fact]
        public void StopTask_OnAFinishedTask_GivesTheServiceError()
        {
            using var service = new LoopbackService();
            // The reply carries a ReturnCode of InvalidWorkflowState in place of the success
            // record, which the cmdlet turns into an error.
            service.Reply("StopWorkflow", "<a:ReturnType>Obrotro.Fma.Sdk.ServiceCore.ReturnCode</a:ReturnType><a:ReturnValue>InvalidWorkflowState</a:ReturnValue>");
            using var ps = Shell();

            var ex = Assert.Throws<CmdletInvocationException>(() => ps.AddCommand("Stop-CcTask").AddParameter("TaskId", Guid.NewGuid()).AddParameter("AdminAddress", service.Address).Invoke());

            // The error id joins the status name and the cmdlet's full type name, with "+" marking
            // the nested class.
            Assert.Equal("Obrotro.XDPowerShell.Status.InvalidWorkflowState,ClientCore.Tests.CmdletBaseTests+StopCcTaskCommand", ex.ErrorRecord.FullyQualifiedErrorId);
            Assert.StartsWith("The operation requested has associated side-effects", ex.Message);
        }
    }
}
