using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsLifecycle.Stop, "LogHighLevelOperation")]
    public class StopLogHighLevelOperationCommand : WcfCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Specifies the identifier of the operation to stop.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true)]
        public string HighLevelOperationId { get; set; }

        /// <summary>
        /// <para type="description">
        /// Specifies the end time of the operation.
        /// </para>
        /// </summary>
        [Parameter]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// <para type="description">
        /// Indicates the status of the operation (successful or otherwise).
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true)]
        public bool IsSuccessful { get; set; }

        /// <summary>
        /// Processes records from the input pipeline.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // EndTime is a non-nullable DateTime, so when omitted it is sent as DateTime.MinValue
            // rather than being left out.
            return Proxy.StopHighLevelOperation(
                HighLevelOperationId,
                EndTime,
                IsSuccessful);
        }
    }
}
