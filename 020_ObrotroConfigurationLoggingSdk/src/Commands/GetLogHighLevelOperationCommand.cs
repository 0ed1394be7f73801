/*
 * Lists high-level operations through the batched get base class, with every settable property
 * marked as a filter parameter. PerformClientSideConversion runs the base conversion and ignores
 * its return value. It then replaces each array entry in place with the result of
 * HighLevelOperationConverter.ContractToSdkObject and returns that same array.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [OutputType(typeof(Shared.HighLevelOperation))]
    [Cmdlet(VerbsCommon.Get, "LogHighLevelOperation")]
    public class GetLogHighLevelOperationCommand : BatchedGetCmdletBase
    {
        /// <summary>
        /// Id can also be bound from an Id property on objects piped into the cmdlet.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Id { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Text { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime? StartTime { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Source { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime? EndTime { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsSuccessful { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String User { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String AdminMachineIP { get; set; }

        /// <summary>
        /// OperationType and TargetType are also optional: a bare Parameter attribute leaves
        /// Mandatory false.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public OperationType? OperationType { get; set; }

        [Parameter]
        [FilterParameter]
        public String TargetType { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Metadata { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            base.PerformClientSideConversion(values);

            // Entries are overwritten in place, so the array passed in comes back holding the
            // converted objects.
            for (int index = 0; index < values.Length; index++)
            {
                values[index] = HighLevelOperationConverter.ContractToSdkObject(values[index]);
            }

            return values;
        }
    }
}
