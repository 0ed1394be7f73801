namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Globalization;
    using System.Management.Automation;
    using System.Security;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;
    using ConnectionType = Obrotro.Host.Sdk.ConnectionType;

    [Cmdlet(VerbsDiagnostic.Test, "HypHypervisorConnection")]
    [OutputType(typeof(HypervisorConnectionTestResult))]
    public class TestHypHypervisorConnectionCommand : WcfCmdletBase, IVerboseWriter
    {
        /// <summary>
        /// Filled by no code shown here; the name and the uid are kept apart so that only one of
        /// them is set.
        /// </summary>
        private string HypervisorConnectionName { get; set; }

        private System.Nullable<Guid> HypervisorConnectionUid { get; set; }

        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [PSObjectToLiteralPath]
        [ValidateNotNull]
        public string LiteralPath { get; set; }

        [Parameter]
        public SecureString SecurePassword { get; set; }

        [Parameter]
        public string Password { get; set; }

        [Parameter(Mandatory = false)]
        public string CustomProperties { get; set; }

        [Parameter(Mandatory = false)]
        public string UserName { get; set; }

        /// <summary>
        /// A helper method for customized Verbose logging messages.
        /// </summary>
        /// <param name="message">Formatted message</param>
        /// <param name="args">Arguments used in the formatted message</param>
        public void VerboseWriter(string message, params object[] args)
        {
            base.WriteVerbose(string.Format(CultureInfo.InvariantCulture, message, args));
        }
    }
}
