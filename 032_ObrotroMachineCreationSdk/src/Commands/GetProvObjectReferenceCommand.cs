/*
 * Collects hosting unit and identity pool uids from every pipeline input, then makes one proxy
 * call at the end to fetch object reference counts and writes out each count. BeginProcessing
 * creates the two lists, Process appends each record's uids to them, and EndProcessing sends the
 * whole set at once. The lists are the shared state and must exist before Process runs.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvObjectReference")]
    [OutputType(typeof(ObjectReferenceCount))]
    public class GetProvObjectReferenceCommand : WcfCmdletBase
    {
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid[] HostingUnitUid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid[] IdentityPoolUid { get; set; }

        private List<Guid> hostingUnits;
        private List<Guid> identityPools;

        protected override void BeginProcessing()
        {
            hostingUnits = new List<Guid>();
            identityPools = new List<Guid>();
            base.BeginProcessing();
        }

        protected override ReturnRecord Process()
        {
            // A parameter left unbound is null and adds nothing; for example, two piped records
            // carrying one and two hosting unit uids leave three uids in the list.
            hostingUnits.AddRange(HostingUnitUid ?? Enumerable.Empty<Guid>());
            identityPools.AddRange(IdentityPoolUid ?? Enumerable.Empty<Guid>());
            VerboseWriter($"{hostingUnits.Count.ToString()} hostingUnit(s) and {identityPools.Count.ToString()}identityPool(s)");
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            ReturnRecord rr = null;
            ObjectReferenceCount[] orc = null;
            try
            {
                // Connection failures map to WCFConnectionFailed and any other exception maps to
                // CmdletProxyFailed. ThrowTerminatingError throws, so rr is set whenever the check
                // below runs.
                rr = Proxy.GetObjectReferences(out orc, hostingUnits.ToArray(), identityPools.ToArray());
                VerboseWriter($"Result = {rr.ReturnValue}");
            }
            catch (CommunicationException cie)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(cie, ReturnCode.WCFConnectionFailed, ErrorCategory.InvalidOperation));
            }
            catch (Exception e)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CmdletProxyFailed));
            }

            if (rr.IsSuccess)
            {
                foreach (var orc_ in orc)
                {
                    VerboseWriter($"{orc_.Count.ToString()} references {orc_.Source} to {orc_.Target}");
                    WriteObject(orc_);
                }
            }
            else
            {
                // A failed return record ends the pipeline here, so base.EndProcessing runs only
                // on success.
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(rr));
            }
            base.EndProcessing();
        }
    }
}
