using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.ConfigurationLogging.Shared;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "LogSite")]
    public class SetLogSiteCommand : LoggingCmdletBase
    {
        [Parameter]
        public LoggingState State
        {
            set
            {
                // Held as a nullable field so that omitting -State leaves it null and no state is
                // sent to the service.
                state = value;
            }
        }

        [Parameter]
        [ValidateSet(new[] { "en", "de", "es", "fr", "ja", "zh-CN" })]
        public string Locale { get; set; }

        [Parameter]
        public int LoggingDBPurgeDurationDays
        {
            get;
            set;
        }

        [Parameter]
        public SwitchParameter PassThru { get; set; }

        private LoggingState? state;

        protected override ReturnRecord Process()
        {
            // Note: This parameter validation is not done using custom validation attributes on the parameters because we want to
            // ensure these specific error messages are returned.
            if (state.HasValue)
            {
                // NotSupported and Unknown can be read from the site but are rejected here as
                // values to set, with their own error messages.
                if (state == LoggingState.NotSupported)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new PSArgumentException(Strings.SetLogStateCommand_CannotSetStateNotSupported), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }
                else if (state == LoggingState.Unknown)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new PSArgumentException(Strings.SetLogStateCommand_CannotSetStateUnknown), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }
            }

            // Locale and state go as null when not given; the purge duration is always sent, as 0
            // when the parameter is omitted.
            var result = Proxy.SetSite(
                Locale,
                (state?.ToString()),
                LoggingDBPurgeDurationDays,
                LoggingId);

            // With -PassThru the site is read back after a successful set and written as Get-LogSite writes it.
            if (result.IsSuccess && PassThru)
            {
                result = Proxy.GetSite(out Site site);
                if (result.IsSuccess)
                {
                    WriteObject(SiteConverter.ContractToSdkObject(site));
                }
            }

            return result;
        }
    }
}
