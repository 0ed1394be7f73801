/*
 * Checks in one service call whether each given image definition name is free, gathering names
 * from all pipeline input first. BeginProcessing prepares the list, each Process call appends the
 * current names, and EndProcessing sends them together. It then writes one availability object per
 * name in input order. Service and transport failures end the command with a terminating error.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsDiagnostic.Test, "ProvImageDefinitionNameAvailable")]
    [OutputType(typeof(NameAvailability))]
    public class TestProvImageDefinitionNameAvailableCommand : WcfCmdletBase
    {
        private List<string> names;

        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        [ValidateCharactersEnumerated("\\/;:#.*?=<>|[]()\"'")]
        public string[] ImageDefinitionName { get; set; }

        protected override void BeginProcessing()
        {
            // Reset here so each run of the cmdlet starts with an empty list.
            names = new List<string>();

            base.BeginProcessing();
        }

        protected override ReturnRecord Process()
        {
            // Returns success without contacting the service. Duplicate names are kept and sent as
            // given.
            names.AddRange(ImageDefinitionName);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            bool[] availability = null;
            ReturnRecord record = null;
            try
            {
                record = Proxy.TestImageDefinitionNameAvailable(out availability, names.ToArray());
            }
            catch (CommunicationException e)
            {
                // ThrowTerminatingError throws, so record is never read as null after a failed
                // call.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.ServiceNotAvailable));
            }
            catch (Exception e)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.UnknownError));
            }

            if (record.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                var namesEnumerator = names.GetEnumerator();
                var availabilityEnumerator = availability.GetEnumerator();
                // Pairs names and results by position and stops at the shorter array. Three names
                // with three flags give three objects in the same order.
                while (namesEnumerator.MoveNext() && availabilityEnumerator.MoveNext())
                {
                    var result = new NameAvailability
                    {
                        Name = namesEnumerator.Current,
                        Available = (bool)availabilityEnumerator.Current
                    };
                    WriteObject(result);
                }
            }
            else
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(record));

            base.EndProcessing();
        }
    }
}
