/*
 * Removes permissions from a role with a single service call. Process runs once per pipeline
 * record and collects permission IDs, taken from Permission objects' Id or from plain strings.
 * EndProcessing sends them all at once; for example, piping three Permission objects makes one
 * call with three IDs. With All set, null is sent in place of the ID list.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "AdminPermission")]
    public class RemoveAdminPermissionCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true)]
        public string Role { get; set; }

        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public Permission[] InputObject { get; set; }

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Alias("Id")]
        public string[] Permission { get; set; }

        [Parameter(ParameterSetName = "AllPerms", Mandatory = true)]
        public SwitchParameter All { get; set; }

        /// <summary>
        /// Accumulates across every pipeline record, so removal waits until all input has arrived.
        /// </summary>
        private readonly List<string> permissionsToRemove = new List<string>();

        protected override ReturnRecord Process()
        {
            if (InputObject != null)
            {
                permissionsToRemove.AddRange(InputObject.Select(p => p.Id));
            }
            if (Permission != null)
            {
                permissionsToRemove.AddRange(Permission);
            }

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                // All takes precedence, so any collected IDs are ignored and null is sent.
                var ids = All ? null : permissionsToRemove.ToArray();
                var result = Proxy.RemovePermission(ids, Role, LoggingId);
                if (!result.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.OperationFailed, ErrorCategory.NotSpecified, null));
            }

            // Reached only when no terminating error was thrown above.
            base.EndProcessing();
        }
    }
}
