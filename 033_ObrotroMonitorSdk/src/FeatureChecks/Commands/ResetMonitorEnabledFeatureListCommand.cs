/*
 * Exposes Reset-MonitorEnabledFeatureList, which calls ResetEnabledFeatures on the WCF proxy and
 * turns any failure into a terminating PowerShell error.
 */
using System;
using System.ServiceModel;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.FeatureChecks.Commands
{
	[Cmdlet(VerbsCommon.Reset, "MonitorEnabledFeatureList")]
	public class ResetMonitorEnabledFeatureListCommand : WcfCmdletBase
	{
		protected override ReturnRecord Process()
		{
			ReturnRecord retVal = null;
			try
			{
				retVal = this.Proxy.ResetEnabledFeatures();
			}
			catch (CommunicationException ce)
			{
				this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ce, ReturnCode.ConfigurationSynchronizationFailure, ErrorCategory.NotSpecified));
			}
			catch (Exception e)
			{
				this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.UnexpectedError, ErrorCategory.NotSpecified));
			}

			// This line is reached only when the proxy call succeeds, because
			// ThrowTerminatingError does not return.
			return retVal;
		}
	}
}
