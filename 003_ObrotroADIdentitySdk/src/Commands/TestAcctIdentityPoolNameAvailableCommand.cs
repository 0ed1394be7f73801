using System;
using System.Management.Automation;
using System.Collections;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Gathers names from every pipeline input and then makes a single service call in
    /// EndProcessing, instead of one call per record.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "AcctIdentityPoolNameAvailable")]
    [OutputType(typeof(NameAvailability))]
    public class TestAcctIdentityPoolNameAvailableCommand : WcfCmdletBase
    {
        private List<string> names;
        private IFmaLog tsLog;

        /// <summary>
        /// <para type="description">Specifies the names to test.</para>
        /// </summary>
        [Parameter(Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            Position = 1)]
        [ValidateLength(1, 64)]
        [ValidateCharactersEnumerated("""\/;:#.*?=<>|[]()"'""")]
        public string[] IdentityPoolName { get; set; }

        /// <summary>
        /// The list is created here so that every pipeline record adds to the same batch.
        /// </summary>
        protected override void BeginProcessing()
        {
            names = new List<string>();
            base.BeginProcessing();
        }

        protected override ReturnRecord Process()
        {
            names.AddRange(IdentityPoolName);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            // The Started and Finished messages log IdentityPoolName, which holds only the last
            // pipeline input, not the whole batch.
            tsLog = this.Log.WithPrefix("ADIDENTITY: ");

            string adIdentityPoolNames = (IdentityPoolName != null) ? string.Join(", ", IdentityPoolName) : "";
            tsLog.TraceSupportInfo($"Testing AcctIdentityPool Name Available: Started. IdentityPoolName: {adIdentityPoolNames}.");

            bool[] available = null;
            ReturnRecord result = null;

            // A CommunicationException and any other exception each end the pipeline with their
            // own return code. Both are logged, briefly for support and in full for the trace.
            try
            {
                result = Proxy.TestIdentityPoolNameAvailable(out available, names.ToArray());
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                tsLog.TraceSupportError($"Testing AcctIdentityPool Name Available: Failed. CommunicationException: {e.Message}.");
                Log.TraceErr($"Testing AcctIdentityPool Name Available: Failed. CommunicationException: {e}.");
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CommunicationError));
            }
            catch (Exception e)
            {
                tsLog.TraceSupportError($"Testing AcctIdentityPool Name Available: Failed. Exception: {e.Message}.");
                Log.TraceErr($"Testing AcctIdentityPool Name Available: Failed. Exception: {e}.");
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.Unexpected));
            }

            if (result.IsSuccess)
            {
                // Results are matched to names by position, so the service must return them in the
                // order the names were sent. If fewer results come back, the names left over
                // produce no output.
                IEnumerator availIt = available.GetEnumerator();
                foreach (string name in names)
                {
                    if (!availIt.MoveNext())
                        break;
                    NameAvailability nameAvail = new NameAvailability();
                    nameAvail.Name = name;
                    nameAvail.Available = (bool)availIt.Current;
                    WriteObject(nameAvail);
                }
            }
            else
            {
                Log.TraceSupportInfo($"Testing AcctIdentityPool Name Available:. Failed. ReturnRecord: {result}.");
                // A failed record ends the pipeline, so no partial results are written.
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
            }
            tsLog.TraceSupportInfo($"Testing AcctIdentityPool Name Available: Finished. IdentityPoolName: {adIdentityPoolNames}.");
            base.EndProcessing();
        }

        /// <summary>
        /// Class representing the name and availability. The Name is the element name provided in the input name array and 
        /// availability is the return result from the backend service.
        /// </summary>
        public sealed class NameAvailability
        {
            public string Name { get; set; }
            public bool Available { get; set; }
        }

        /// <summary>
        /// Enumerated parameter validation allows validating argument arrays
        /// and lists. The validation succeeds only if all elements of the argument
        /// array or list pass the validation.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
        sealed class ValidateCharactersEnumeratedAttribute : ValidateEnumeratedArgumentsAttribute
        {
            /// <summary>
            /// The string lists every character that makes an element invalid.
            /// </summary>
            public ValidateCharactersEnumeratedAttribute (string invalidCharacters)
            {
                InvalidCharacters = invalidCharacters;
            }

            /// <summary>
            /// The base attribute calls this once for each array element. Null elements are
            /// skipped, and anything that isn't a string is rejected.
            /// </summary>
            protected override void ValidateElement (Object arguments)
            {
                if (arguments == null)
                    return;

                string? parameterString = arguments as string;

                // We don't actually support casting here. The rules say that this
                // method must throw a PSInvalidCastException for any case input that
                // is supported, but is the wrong type. So for instance, value type
                // or an IList type (if they put an array of a bad type in).
                if (!(arguments is string))
                {
                    throw new ParameterBindingException ("ValidateCharactersEnumeratedAttribute: unsupported argument type.");
                }

                if (parameterString.IndexOfAny (InvalidCharacters.ToCharArray ()) >= 0)
                {
                    throw new ParameterBindingException ("The string contains illegal characters. The following characters are invalid:" + InvalidCharacters);
                }
            }

            private string InvalidCharacters { get; set; }
        }
    }
}
