/*
 * Asks the service to update its database through an admin sync, but only when FmaEnv reports a
 * cloud environment. Anywhere else the command returns CmdletNotSupported without calling the
 * service.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using System;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Redo, "AdminSync")]
    public class RedoAdminSyncCommand : LoggingCmdletBase
    {
        protected override ReturnRecord Process()
        {
            if(FmaEnv.IsCloud)
            {
                try
                {
                    var result = Proxy.UpdateDatabaseWithAdminSync();
                    // A failed sync is raised as a terminating error instead of only being
                    // returned.
                    if (!result.IsSuccess)
                    {
                        ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.OperationFailed, ErrorCategory.NotSpecified, null));
                    // The compiler needs a value on this path, because ThrowTerminatingError is
                    // not known to stop the method.
                    return ReturnRecord.CreateRecord(ReturnCode.OperationFailed);
                }
            }
            else
            {
                return ReturnRecord.CreateRecord(ReturnCode.CmdletNotSupported);
            }
        }
    }
}
