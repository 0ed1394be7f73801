/*
 * Gathers hypervisor connection names over the whole pipeline and asks the service once, at the
 * end of input, which of them are free. BeginProcessing creates the list, Process appends each
 * record's names, and EndProcessing sends the list and writes one NameAvailability per matched
 * name and result. A failed result, a communication fault or any other exception becomes a
 * terminating error.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.ServiceModel;

    /// <summary>
    /// Checks whether a list of HypervisorConnection names are unique;
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "HypHypervisorConnectionNameAvailable")]
    [OutputType(typeof(NameAvailability))]
    public class TestHypHypervisorConnectionNameAvailableCommand : WcfCmdletBase
    {
        /// <summary>
        /// Shared across Process calls; it must be created in BeginProcessing before the first
        /// record arrives.
        /// </summary>
        private List<string> names;

        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        [ValidateCharactersEnumerated("\\/;:#.*?=<>|[]()\"'")]
        public string[] HypervisorConnectionName { get; set; }

        protected override void BeginProcessing()
        {
            this.names = new List<string>();
            base.BeginProcessing();
        }

        protected override ReturnRecord Process()
        {
            // Appends this record's names; output is held back until EndProcessing.
            this.names.AddRange(this.HypervisorConnectionName);

            // No outputs until EndProcess
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                // One call covers names from every record; duplicate names are sent as given.
                var rr = this.Proxy.TestHypervisorConnectionNameAvailable(out var results, this.names.ToArray());
                if (rr.Matches(HostStatus.Success))
                {
                    var arrNames = this.names.GetEnumerator();
                    var arrResults = results.GetEnumerator();
                    // Names and results are matched by index. If the result array is shorter, the
                    // trailing names get no output.
                    while (arrNames.MoveNext() && arrResults.MoveNext())
                    {
                        var nameavailability = new NameAvailability { Name = arrNames.Current, Available = (bool)arrResults.Current };
                        this.WriteObject(nameavailability);
                    }
                }
                else
                {
                    // A failed service result ends the pipeline with a terminating error.
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(rr));
                }
            }
            catch (CommunicationException exception)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.ServiceConnectionError));
            }
            catch (Exception exception)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.UnexpectedError));
            }

            base.EndProcessing();
        }

        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
        private sealed class ValidateCharactersEnumeratedAttribute : ValidateEnumeratedArgumentsAttribute
        {
            public ValidateCharactersEnumeratedAttribute(string invalidCharacters)
            {
                this.InvalidCharacters = invalidCharacters;
            }

            private string InvalidCharacters
            {
                get;
                set;
            }

            protected override void ValidateElement(object arguments)
            {
                // A null element is accepted here.
                if (arguments == null)
                {
                    return;
                }

                // Non-string elements fail parameter binding.
                if (!(arguments is string name))
                {
                    throw new ParameterBindingException("ValidateCharactersEnumeratedAttribute: unsupported argument type.");
                }

                // A name holding any one of the listed characters is rejected, so "conn#2" fails
                // because of '#'.
                if (name.IndexOfAny(this.InvalidCharacters.ToCharArray()) >= 0)
                {
                    throw new ParameterBindingException("The string contains illegal characters. The following characters are invalid:" + this.InvalidCharacters);
                }
            }
        }
    }
}
