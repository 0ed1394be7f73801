/*
 * Reports the installed database version for Analytics; GetInstalledDBVersionCommand does the
 * work, using the settings passed as Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(Version))]
    [Cmdlet(VerbsCommon.Get, "AnalyticsInstalledDBVersion")]
    public class GetAnalyticsInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        public GetAnalyticsInstalledDBVersionCommand() : base(Constants.Instance)
        {
        }
    }
}
