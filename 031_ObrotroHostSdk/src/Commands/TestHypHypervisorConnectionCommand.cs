/*
 * Tests a hypervisor connection named by a provider path, using credentials given on the command
 * line, and writes each check's result to the pipeline. Process resolves the path, checks that it
 * lies in the connections container, and takes either a uid or a name from it. It then builds a
 * dictionary of only the credential values that were supplied. The proxy receives either the name
 * or the uid, and its result is returned unchanged.
 */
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
        /// At most one of these two is set in Process: a uid when the path part parses as one,
        /// otherwise the name.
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
        /// Tests the connection the path names (by uid when the path part is "{uid}", else by
        /// name) with the credentials given here, and writes one result per check.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The default root is used when no session state exists; otherwise the current
            // provider drive's root is used and the path is resolved against the session.
            string driveRoot = ProviderHelper.DefaultDriveRoot;
            if (SessionState != null)
            {
                driveRoot = CurrentProviderLocation(ProviderHelper.ProviderId).Drive.Root;
                LiteralPath = SessionState.Path.GetUnresolvedProviderPathFromPSPath(LiteralPath, out ProviderInfo _, out PSDriveInfo _);
            }

            if (HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(LiteralPath, driveRoot, out string entityId) != HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                return ReturnRecord.CreateRecord(HostStatus.InputConnectionsPathInvalid);
            }

            if (HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out Guid uid))
            {
                HypervisorConnectionUid = uid;
            }
            else
            {
                HypervisorConnectionName = entityId;
            }

            // Keys are the parameter names "UserName", "Password" and "CustomProperties", and a
            // key is added only when its value is not null.
            var authEntities = new System.Collections.Generic.Dictionary<string, string>();
            if (UserName != null)
            {
                authEntities[nameof(UserName)] = UserName;
            }

            using (var passwordContainer = PasswordContainer.FromSecureString(SecurePassword))
            {
                // A plain Password wins over SecurePassword. new string copies the secure chars,
                // so the copy outlives the container's disposal.
                string password = Password ?? (passwordContainer.Password == null ? null : new string(passwordContainer.Password));
                if (password != null)
                {
                    authEntities[nameof(Password)] = password;
                }
            }

            if (CustomProperties != null)
            {
                authEntities[nameof(CustomProperties)] = CustomProperties;
            }

            // Guid.Empty is passed when the connection was named rather than given by uid.
            ReturnRecord result = Proxy.TestHypervisorConnection(out HypervisorConnectionTestResult[] testResults, HypervisorConnectionName, HypervisorConnectionUid ?? Guid.Empty, new AuthorizingEntity { AuthEntities = authEntities });
            // Results are written only on success with a non-null array; a failing result is
            // returned for the base class to report.
            if (result.IsSuccess && testResults != null)
            {
                foreach (var testResult in testResults)
                {
                    WriteObject(testResult);
                }
            }

            return result;
        }

        /// <summary>
        /// A helper method for customized Verbose logging messages.
        /// </summary>
        /// <param name="message">Formatted message</param>
        /// <param name="args">Arguments used in the formatted message</param>
        public void VerboseWriter(string message, params object[] args)
        {
            // The message is always run through string.Format, so any literal braces in it must be
            // doubled even when no args are passed.
            base.WriteVerbose(string.Format(CultureInfo.InvariantCulture, message, args));
        }
    }
}
