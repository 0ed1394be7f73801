/*
 * Invalidates the service's admin name cache for the names collected from the pipeline, or for
 * everything. Process gathers names. A record whose Name is null, including a run with no Name
 * given, sets allAdminNames, and EndProcessing then sends null instead of the list. For example,
 * piping "a" and "b" sends ["a","b"], while a bare run sends null.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsData.Update, "AdminNameCache")]
    public class UpdateAdminNameCacheCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Once set it never resets, so a single null record among named ones turns the call into a
        /// full invalidation.
        /// </summary>
        private bool allAdminNames;

        [Parameter(Mandatory = false, Position = 1, ValueFromPipelineByPropertyName = true)]
        [AllowNull]
        public string Name { get; set; }

        private readonly List<string> adminNamesToBeInvalidated = new List<string>();

        protected override ReturnRecord Process()
        {
            if (Name != null)
            {
                adminNamesToBeInvalidated.Add(Name);
            }
            else
            {
                allAdminNames = true;
            }

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                var result = allAdminNames ? Proxy.UpdateAdminNameCache(null) : Proxy.UpdateAdminNameCache(adminNamesToBeInvalidated.ToArray());
                if (!result.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
                }
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.OperationFailed, ErrorCategory.NotSpecified, null));
            }

            base.EndProcessing();
        }
    }
}
