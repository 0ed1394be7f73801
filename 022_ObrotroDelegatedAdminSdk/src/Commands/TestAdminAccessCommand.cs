/*
 * Reports which scopes the caller may use for each requested operation. Operation names accumulate
 * across pipeline records and are checked once in EndProcessing. Normally the allowed scopes are
 * written per operation. With RejectedScopes, one OperationScopeReferences per operation is
 * written, holding allowed and rejected scopes. Any exception becomes a terminating error, with
 * CommunicationException mapped to CommunicationError.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsDiagnostic.Test, "AdminAccess")]
    [OutputType(typeof(ScopeReference), typeof(OperationScopeReferences))]
    public class TestAdminAccessCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public string[] Operation { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter Annotate { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter RejectedScopes { get; set; }

        /// <summary>
        /// Created in BeginProcessing. Its order matters, because the service results are matched
        /// back to operations by index.
        /// </summary>
        private List<string> OperationsToCheck { get; set; }

        protected override void BeginProcessing()
        {
            base.BeginProcessing();
            OperationsToCheck = new List<string>();
        }

        protected override ReturnRecord Process()
        {
            if (Operation != null)
            {
                // Null names are dropped, so piping "A", null, "B" checks two operations.
                OperationsToCheck.AddRange(Operation.Where(x => x != null));
            }

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                if (RejectedScopes)
                {
                    GetAccessPermissionsWithRejectedScopes();
                }
                else
                {
                    GetAccessPermissions();
                }
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ex is CommunicationException ? ReturnCode.CommunicationError : ReturnCode.OperationFailed, ErrorCategory.NotSpecified, null));
            }

            base.EndProcessing();
        }

        private void GetAccessPermissions()
        {
            ReturnRecord ret;
            ScopeReference[][] scopes;
            // One operation uses the single-operation call and wraps its result as a one-row
            // jagged array, so the loop below handles both cases the same way. Zero operations go
            // to the multiple call with an empty array.
            if (OperationsToCheck.Count == 1)
            {
                // optimization for a single operation

                ret = Proxy.TestAdminAccess(out var scope, OperationsToCheck[0]);
                scopes = new[] { scope };
            }
            else
            {
                ret = Proxy.TestAdminAccessMultiple(out scopes, OperationsToCheck.ToArray());
            }

            if (!ret.IsSuccess)
            {
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(ret));
            }

            // scopes[i] is read as the result for OperationsToCheck[i], which relies on the
            // service returning results in request order.
            for (var i = 0; i < scopes.Length; ++i)
            {
                var op = OperationsToCheck[i];
                foreach (var scope in scopes[i])
                {
                    // With several operations, each scope gets an Operation note property so
                    // output can be told apart; for example, checking "A" and "B" tags each scope
                    // with "A" or "B". A single operation is tagged only when Annotate is set.
                    if (OperationsToCheck.Count > 1 || Annotate)
                    {
                        var psobj = new PSObject(scope);
                        psobj.Properties.Add(new PSNoteProperty("Operation", op));
                        WriteObject(psobj);
                    }
                    else
                    {
                        WriteObject(scope);
                    }
                }
            }
        }

        /// <summary>
        /// Annotate is not used on this path.
        /// </summary>
        private void GetAccessPermissionsWithRejectedScopes()
        {
            OperationScopeReferences[] opRefs;
            ReturnRecord ret;

            ret = Proxy.GetServiceAddedCapability(out string[] capabilities);
            if (!ret.IsSuccess)
            {
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(ret));
            }

            // When the service advertises the capability, it supplies real rejected scopes.
            // Otherwise the plain multiple check is used and each result gets an empty
            // RejectedScopes, again matched to operations by index.
            if (capabilities.Contains("TestAdminAccessMultipleExclusiveAccess"))
            {
                ret = Proxy.TestAdminAccessMultipleWithExcluded(out opRefs, OperationsToCheck.ToArray());
                if (!ret.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(ret));
                }
            }
            else
            {
                ret = Proxy.TestAdminAccessMultiple(out ScopeReference[][] scopes, OperationsToCheck.ToArray());
                if (!ret.IsSuccess)
                {
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(ret));
                }

                opRefs = new OperationScopeReferences[scopes.Length];
                for (var i = 0; i < scopes.Length; ++i)
                {
                    var op = OperationsToCheck[i];
                    var scope = scopes[i];

                    opRefs[i] = new OperationScopeReferences
                    {
                        Operation = op,
                        AllowedScopes = scope,
                        RejectedScopes = Array.Empty<ScopeReference>()
                    };
                }
            }

            // Without the enumerate flag, the whole array reaches the pipeline as one object,
            // unlike the per-scope output of GetAccessPermissions.
            WriteObject(opRefs);
        }
    }
}
