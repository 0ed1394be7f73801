using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// AddAdminPermission objects run the AddAdminPermission method.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "AdminPermission")]
    public class AddAdminPermissionCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the Role value.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Role { get; set; }


        /// <summary>
        /// Gets or sets the InputObject value.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public Permission[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the Permission value.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [Alias("Id")]
        public string[] Permission { get; set; }

        /// <summary>
        /// A list of permissions to add.
        /// </summary>
        private readonly List<string> permissionsToAdd = new List<string>();

        /// <summary>
        /// The process block.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Ids are only accumulated per pipeline input; nothing is sent until EndProcessing, so
            // a whole pipeline of permissions goes to the role in one call.
            if (InputObject != null)
                permissionsToAdd.AddRange(InputObject.Select(p => p.Id));
            // Both sources are appended, so duplicates from the pipeline are passed through as
            // they are.
            if (Permission != null)
                permissionsToAdd.AddRange(Permission);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <summary>
        /// Run the Add method.
        /// </summary>
        protected override void EndProcessing()
        {
            try
            {
                var perms = permissionsToAdd.ToArray();
                // Runs even when nothing was collected, sending an empty array for the role.
                ReturnRecord retVal = Proxy.AddPermission(perms, Role, LoggingId);
                // A failure reported by the service is raised as a terminating error, and the
                // catch blocks below decide the return code for exceptions.
                if (!retVal.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(retVal));
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.NoAccess));
            }
            // Handle the uncaught exceptions here.
            catch (Exception ex)
            {         
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnknownError));
            }

            // Reached only on success, because ThrowTerminatingError leaves the method.
            base.EndProcessing();
        }
    }
}
