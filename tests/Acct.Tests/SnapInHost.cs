// Test plumbing for the snap-in test projects (link this file in): the controller stand-in started
// in-process on a free loopback port, and PowerShell hosted in-process with snap-in modules imported from
// the test's output folder, on-premises (090 FmaEnv's environment variables), every Acct/X cmdlet's
// -AdminAddress defaulting to the stand-in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using ControllerStandIn;
using ControllerStandIn.Engine;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace SnapIn.Tests
{
    public sealed class SnapInHost : IDisposable
    {
        private readonly WebApplication standIn;
        private readonly Runspace runspace;

        static SnapInHost()
        {
            Environment.SetEnvironmentVariable("IsCloud", "false");
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            Environment.SetEnvironmentVariable("IsCloudConnector", "false");
        }

        /// <param name="modules">Module file names in the test output folder, e.g. Obrotro.ADIdentity.Sdk.dll.</param>
        public SnapInHost(params string[] modules)
        {
            standIn = StandInHost.Build(0, Contracts.Services(), Contracts.CommonContracts, Contracts.CommonHandlers);
            standIn.StartAsync().GetAwaiter().GetResult();
            AdminAddress = "127.0.0.1:" + StandInHost.Address(standIn).Port;

            var state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(modules.Select(m => Path.Combine(AppContext.BaseDirectory, m)).ToArray());
            runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            runspace.SessionStateProxy.SetVariable("PSDefaultParameterValues", new DefaultParameterDictionary { ["*:AdminAddress"] = AdminAddress });
        }

        /// <summary>The stand-in's address as cmdlets take it (127.0.0.1:port).</summary>
        public string AdminAddress { get; }

        /// <summary>What the stand-in stored from the cmdlets' calls.</summary>
        public Store Store => standIn.Services.GetRequiredService<Store>();

        /// <summary>Runs a script; returns its output and the error records it wrote (terminating errors included).</summary>
        public (Collection<PSObject> Output, List<ErrorRecord> Errors) Invoke(string script)
        {
            using var ps = PowerShell.Create();
            ps.Runspace = runspace;
            ps.AddScript(script);
            var errors = new List<ErrorRecord>();
            Collection<PSObject> output;
            try
            {
                output = ps.Invoke();
            }
            catch (RuntimeException e)
            {
                output = new Collection<PSObject>();
                errors.Add(e.ErrorRecord);
            }

            errors.InsertRange(0, ps.Streams.Error);
            return (output, errors);
        }

        /// <summary>Runs a script that must write no error; returns its output.</summary>
        public Collection<PSObject> Run(string script)
        {
            var (output, errors) = Invoke(script);
            if (errors.Count > 0)
            {
                throw new InvalidOperationException(string.Join(Environment.NewLine, errors.Select(e => $"{e.FullyQualifiedErrorId}: {e}")));
            }

            return output;
        }

        public void Dispose()
        {
            runspace.Dispose();
            standIn.StopAsync().GetAwaiter().GetResult();
        }
    }
}
