using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "SfTask")]
    [OutputType(typeof(ReturnCode))]
    public class RemoveSfTaskCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public Guid TaskId { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            // The task id comes straight from the pipeline by property name, so tasks listed by
            // Get-SfTask can be piped in.
            var result = Proxy.RemoveSfTask(TaskId ,LoggingId);
            if (result.IsSuccess)
            {
                // Success is written only after the service reports success; a failed record produces
                // no pipeline output.
                WriteObject(ReturnCode.Success);
            }
            return result;
        }
    }
}
