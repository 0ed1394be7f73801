/*
 * Fetches the localized strings for a locale and category from a hypervisor connection and writes
 * each one to the pipeline. Failures are written here as errors rather than returned, unless
 * StopWriteVerbose is set.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "HypLocalizedString")]
    [OutputType(typeof(HypervisorString))]
    public class GetHypLocalizedStringCommand : ConnectionBasedCmdlet
    {
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNull()]
        public string Locale { get; set; }

        [Parameter(Mandatory = true, Position = 2)]
        [ValidateNotNull()]
        public string Category { get; set; }

        /// <summary>
        /// This is optional: PerformWork sends a null key as an empty string.
        /// </summary>
        [Parameter(Mandatory = false, Position = 3)]
        public string LookupKey { get; set; }

        internal void ErrorWriter(System.Management.Automation.ErrorRecord errorRecord)
        {
            if (!StopWriteVerbose)
            {
                WriteError(errorRecord);
            }
        }

        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password)
        {
            ReturnRecord returnValue;

            HypervisorString[] returnStrings;

            using (var passwordContainer = Xaxd.Utils.Strings.PasswordContainer.FromSecureString(password))
            {
                // PowerShell has already checked that Locale and Category are not null. The
                // password container is disposed as soon as the call returns.
                returnValue = Proxy.GetHypervisorLocalizedStrings(out returnStrings, hypervisorConnection, passwordContainer?.Password, this.Locale, this.Category, this.LookupKey ?? String.Empty);
            }

            if (returnValue.Matches(HostStatus.Success))
            {
                if (returnStrings != null)
                {
                    foreach (var item in returnStrings)
                    {
                        WriteObject(item);
                    }
                }
            }
            else
            {
                // With StopWriteVerbose set, the failed record is returned unchanged, so the
                // failure still reaches the base class instead of being written here.
                if (StopWriteVerbose)
                {
                    return returnValue;
                }

                this.ErrorWriter(this.CreateErrorRecordForReturnRecord(returnValue));
            }

            // Success is returned here, because a failure reaching this point was already written as an error above.
            return ReturnRecord.CreateRecord(HostStatus.Success);
        }
    }
}
