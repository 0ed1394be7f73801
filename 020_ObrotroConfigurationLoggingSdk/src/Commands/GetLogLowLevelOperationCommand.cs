/*
 * Lists low-level operations through the batched get base class, with every settable property
 * marked as a filter parameter. PerformClientSideConversion runs the base conversion and ignores
 * its return value. It then replaces each array entry in place with the result of
 * LowLevelOperationConverter.ContractToSdkObject and returns the same array.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [OutputType(typeof(Shared.LowLevelOperation))]
    [Cmdlet(VerbsCommon.Get, "LogLowLevelOperation")]
    public class GetLogLowLevelOperationCommand : BatchedGetCmdletBase
    {
        /// <summary>
        /// Id can also be bound from an Id property on objects piped into the cmdlet.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Id { get; set; }

        /// <summary>
        /// A Guid cannot be null, so when this is not supplied it holds Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid HighLevelOperationId { get; set; }

        /// <summary>
        /// Unlike EndTime, StartTime is a non-nullable DateTime, so when it is not supplied it
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime StartTime { get; set; }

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

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Text { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Source { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String SourceSdk { get; set; }

        [Parameter]
        [FilterParameter]
        public OperationType? OperationType { get; set; }

        [Parameter]
        [FilterParameter]
        public String TargetType { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            // The base method's return value is not used; values is converted in place and
            // returned as the same array.
            base.PerformClientSideConversion(values);

            for (int index = 0; index < values.Length; index++)
            {
                values[index] = LowLevelOperationConverter.ContractToSdkObject(values[index]);
            }

            return values;
        }
    }
}
