/*
 * Runs the probe cmdlet inside a real PowerShell runspace, so FilteringHelper works on a live
 * session whose variables the script has set. Each call of Get-CcProbe writes three objects in a
 * fixed order: the variable dictionary, the operation name, and the operation name with the "Cc"
 * argument. The tests index the output by that order, so a second call's dictionary is at index 3.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Obrotro.Fma.Sdk.Filtering;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>
    /// What a Get cmdlet sends as CommonGet's variables and operation name, from a -Filter text
    /// typed in a PowerShell session.
    /// </summary>
    public class FilteringTests
    {
        /// <summary>
        /// The verb and noun here give the "Get-CcProbe" name that the operation-name test expects
        /// to see as "GetCcProbe".
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "CcProbe")]
        public sealed class GetCcProbeCommand : PSCmdlet
        {
            [Parameter]
            public string Filter { get; set; }

            /// <summary>
            /// The order of these three writes is what the tests' output[0], output[1] and
            /// output[2] depend on.
            /// </summary>
            protected override void ProcessRecord()
            {
                this.WriteObject(FilteringHelper.GetFilterVariables(this));
                this.WriteObject(FilteringHelper.RemoteOperationName(this));
                this.WriteObject(FilteringHelper.RemoteOperationName(this, "Cc"));
            }
        }

        /// <summary>
        /// The probe cmdlet is added to the default session state, so the variables the script
        /// assigns live in the same session the helper reads. Asserting on HadErrors makes a
        /// failing script fail the test here rather than show up later as missing output.
        /// </summary>
        private static IList<PSObject> Run(string script)
        {
            var state = InitialSessionState.CreateDefault();
            state.Commands.Add(new SessionStateCmdletEntry("Get-CcProbe", typeof(GetCcProbeCommand), null));
            using var ps = PowerShell.Create(state);
            var output = ps.AddScript(script).Invoke();
            Assert.False(ps.HadErrors);
            return output;
        }

        [Fact]
        public void FilterText_GivesItsVariablesAndDates()
        {
            // The backticks stop PowerShell from expanding $pool, $ids, $true and $null inside the
            // double-quoted string, so the filter keeps the variable names as text. $unused is set
            // but never named in the filter.
            var output = Run("$pool = 'Pool1'; $ids = 1, 2; $unused = 3; Get-CcProbe -Filter \"Name -eq `$pool -and Id -in `$ids -and Created -gt '2020-01-31' -and Enabled -eq `$true -and X -eq `$null\"");
            var variables = (Dictionary<string, object>)output[0].BaseObject;

            Assert.Equal("Pool1", variables["$pool"]);
            Assert.Equal(new[] { 1, 2 }, Assert.IsType<int[]>(variables["$ids"]));
            // The date literal '2020-01-31' becomes its own entry, keyed "$$date:2020-01-31",
            // whose value is local midnight converted to UTC.
            Assert.Equal(new DateTime(2020, 1, 31).ToUniversalTime(), variables["$$date:2020-01-31"]);
            Assert.Equal(DateTimeKind.Utc, ((DateTime)variables["$$date:2020-01-31"]).Kind);
            // Of the five $-names and literals in the filter, three entries remain: $pool, $ids
            // and the date. $true, $null and the unnamed $unused are absent.
            Assert.Equal(3, variables.Count);
        }

        [Fact]
        public void UntransferrableVariable_IsSentAsText_AndNoFilterSendsNothing()
        {
            // The single quotes keep $h as literal filter text. The second, filter-less call
            // writes its own three objects, at output indices 3 to 5.
            var output = Run("$h = [System.IO.DirectoryInfo]'/tmp'; Get-CcProbe -Filter 'Dir -eq $h'; Get-CcProbe");

            // A DirectoryInfo value is expected in the dictionary as its ToString text, not as the
            // object.
            Assert.Equal(new System.IO.DirectoryInfo("/tmp").ToString(), ((Dictionary<string, object>)output[0].BaseObject)["$h"]);
            Assert.Empty((Dictionary<string, object>)output[3].BaseObject);
        }

        [Fact]
        public void RemoteOperationName_DropsTheDashOrTheServicePrefix()
        {
            var output = Run("Get-CcProbe");

            // With no argument only the dash is removed: "Get-CcProbe" gives "GetCcProbe". Passing
            // "Cc" also removes that prefix from the noun, which gives "GetProbe".
            Assert.Equal("GetCcProbe", output[1].BaseObject);
            Assert.Equal("GetProbe", output[2].BaseObject);
        }
    }
}
