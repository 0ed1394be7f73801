using System;
using System.Collections;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.ConfigurationLogging.Shared;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsLifecycle.Start, "LogHighLevelOperation")]
    [OutputType(typeof(Obrotro.ConfigurationLogging.Shared.HighLevelOperation))]
    public class StartLogHighLevelOperationCommand : WcfCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Indicates the start time of the new operation.
        /// </para>
        /// </summary>
        [Parameter]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// <para type="description">
        /// Indicates the description of the new operation.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Text { get; set; }

        /// <summary>
        /// <para type="description">
        /// Indicates the source of the operation (e.g. Studio).
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Source { get; set; }

        /// <summary>
        /// <para type="description">
        /// Categorizes the operation.
        /// </para>
        /// </summary>
        [Parameter]
        public OperationType? OperationType { get; set; }

        /// <summary>
        /// <para type="description">
        /// Indicates the object types effected by the operation.
        /// </para>
        /// </summary>
        [Parameter]
        public string[] TargetTypes { get; set; }

        /// <summary>
        /// <para type="description">
        /// Defines parameters to be used by the operation.
        /// </para>
        /// </summary>
        [Parameter]
        public Hashtable Parameters { get; set; }

        /// <summary>
        /// Processes records from the input pipeline.
        /// </summary>
        protected override ReturnRecord Process()
        {
            HighLevelOperation resultObject;
            // Text is shortened by OperationTextRestrictor before sending, so the stored
            // description can differ from the input. A null Parameters table, OperationType or
            // TargetTypes is passed on as is.
            var rec = Proxy.StartHighLevelOperation(
                out resultObject,
                OperationTextRestrictor.TruncateString(Text),
                Source,
                StartTime,
                LookupConverter.HashtableToDictionary(Parameters),
                OperationType,
                TargetTypes);

            // resultObject is only read on success, since a failed call may leave it unset.
            if (rec.IsSuccess)
            {
                // The service contract object is converted to the SDK type before output, so the
                // pipeline receives the type named in OutputType.
                WriteObject(HighLevelOperationConverter.ContractToSdkObject(resultObject));
            }

            // The record is returned on failure too, so the base class can report the error.
            return rec;
        }
    }
}
