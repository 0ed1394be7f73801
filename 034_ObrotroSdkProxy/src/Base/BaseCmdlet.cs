using System.Management.Automation;
using Obrotro.Sdk.Proxy.Cmdlets.Base;

namespace Obrotro.Sdk.Proxy.Base
{
    /// <summary>
    /// Base of the SDK proxy cmdlets: each cmdlet does its work in ProcessRecordInternal and returns
    /// a ReturnRecord; a record other than Success becomes the cmdlet's error record.
    /// </summary>
    public abstract class BaseCmdlet : PSCmdlet
    {
        protected abstract ReturnRecord ProcessRecordInternal();

        protected override void ProcessRecord()
        {
            var record = ProcessRecordInternal();
            if (record != null && !record.Matches(AuthStatus.Success))
            {
                var exception = record.Exception ?? new PSInvalidOperationException(record.ReturnValue);
                WriteError(new ErrorRecord(exception, record.ReturnValue, record.ErrorCategory, null));
            }
        }

        /// <summary>Traces the message and writes it to the verbose stream.</summary>
        protected void VerboseWriter(string message)
        {
            LocalTrace.Instance.TraceMsg(message);
            WriteVerbose(message);
        }
    }
}
