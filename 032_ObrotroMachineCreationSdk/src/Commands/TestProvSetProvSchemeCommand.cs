/*
 * Runs the inherited scheme-update logic as a dry run and writes its validation failures to the
 * pipeline, so the caller sees what a real update would reject without applying it.
 */
namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.MachineCreation.Sdk.Commands;

    /// <summary>
    /// The test-provsetprovscheme cmdlt.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, ObjectType.Prov + ObjectType.SetProv + ObjectType.Scheme)]
    [OutputType(typeof(IList<ProvSchemeValidationFailure>))]
    public class TestProvSetProvSchemeCommand : SetProvSchemeCmdletBase
    {
        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            var validationResult = this.ProcessInternal(isDryRun: true);
            var failures = validationResult.ValidationFailures;
            var returnRecord = validationResult.ReturnRecord;

            // WriteObject without enumeration sends the list as one pipeline object, so both
            // branches output a single list, matching the declared IList output type.
            if (returnRecord.IsSuccess && failures != null && failures.Any())
            {
                this.WriteObject(failures);
            }
            else
            {
                // When there are no failures to report, or the record is not a success, a
                // one-entry list still goes out, carrying the no-error status as its id and
                // message.
                var noTestNotRun = new ProvSchemeValidationFailure
                    {
                        ErrorId = MachineCreationStatus.NoErrorFoundInTestProvSetProvScheme.ToString(),
                        ErrorMessage = this.GetErrorMessage(MachineCreationStatus.NoErrorFoundInTestProvSetProvScheme.ToString()),
                        ErrorCategory = string.Empty
                    };
                this.WriteObject(new List<ProvSchemeValidationFailure> { noTestNotRun });
            }

            return returnRecord;
        }
    }
}
