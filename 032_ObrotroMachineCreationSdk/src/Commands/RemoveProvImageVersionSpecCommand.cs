/*
 * Starts a long-running job that removes an image version spec by uid and passes -PurgeDBOnly
 * through as a boolean. CreateJob only builds the request and returns the service record together
 * with the job id. The two switch properties are overridden only to expose them as parameters.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "ProvImageVersionSpec")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class RemoveProvImageVersionSpecCommand : LongRunningJobCmdlet
    {
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [StringToGuidConverter]
        public Guid ImageVersionSpecUid { get; set; }
        [Parameter(Mandatory = false)]
        public SwitchParameter PurgeDBOnly { get; set; }
        [Parameter(Mandatory = false)]
        public override SwitchParameter RunAsynchronously
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public override SwitchParameter PurgeJobOnSuccess
        {
            get;
            set;
        }
        protected override ValueTuple<ReturnRecord, Guid> CreateJob()
        {
            Guid jobMonitorId;
            var parameters = new RemoveProvImageVersionSpecParameters
            {
                ImageVersionSpecUid = ImageVersionSpecUid,
                PurgeDbOnly = PurgeDBOnly.ToBool()
            };
            // jobMonitorId is assigned by the out call before the tuple reads it, because C#
            // evaluates arguments left to right.
            return new ValueTuple<ReturnRecord, Guid>(Proxy.RemoveProvImageVersionSpecParameterized(out jobMonitorId, parameters, LoggingId), jobMonitorId);
        }
    }
}
