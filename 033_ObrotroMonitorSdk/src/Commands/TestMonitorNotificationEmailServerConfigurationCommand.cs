/*
 * Builds an email server configuration either from an input object or from individual parameters,
 * chosen by the active parameter set. It then picks the password to send and asks the proxy to
 * test the server against the given addresses. The proxy's boolean answer is written to the
 * pipeline only when the call succeeds, and the call's record is returned either way.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using Obrotro.Monitor.Sdk.PowerShell;
using Obrotro.Xaxd.Utils.Strings;
using System;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Tests the connectivity and login to an SMTP email server.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "MonitorNotificationEmailServerConfiguration")]
    [OutputType(new Type[] { typeof(bool) })]
    public class TestMonitorNotificationEmailServerConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets EmailServerConfiguration.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Position = 0, Mandatory = true)]
        public Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationEmailServerConfiguration InputObject
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets ProtocolType.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public EmailProtocolType ProtocolType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Hostname.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public string ServerName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Port.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public int PortNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Sender.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public string SenderEmailAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets RequiresAuthentication.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true)]
        public bool RequiresAuthentication
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Credential.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = false)]
        [Credential()]
        public PSCredential Credential
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Email addresses.
        /// </summary>
        [Parameter(ParameterSetName = "UidSet", Mandatory = true, ValueFromPipeline = true, ValueFromRemainingArguments = true)]
        [Parameter(ParameterSetName = "InputObjectSet", Mandatory = true, ValueFromPipeline = true, ValueFromRemainingArguments = true)]
        [Parameter(ParameterSetName = "NoInputSet", Mandatory = true, ValueFromPipeline = true, ValueFromRemainingArguments = true)]
        public string[] EmailAddresses { get; set; }

        /// <summary>
        /// Processes the call.
        /// </summary>
        protected override ReturnRecord Process()
        {                                           
            // If neither branch below matches, for example under NoInputSet, this stays null and
            // null is passed to the proxy.
            MonitorNotificationEmailServerConfiguration testMonitorNotificationEmailServerConfiguration = null;

            // The parameter set names compared here must match the strings in the Parameter
            // attributes exactly, or no branch runs.
            if (this.ParameterSetName == "InputObjectSet" && this.InputObject != null)
            {
                // The protocol is turned to its name and parsed into EmailProtocolType before the
                // mapping lookup, so a name absent from that enum makes Enum.Parse throw. A
                // -Credential user name takes priority over the input object's own credential.
                testMonitorNotificationEmailServerConfiguration = new MonitorNotificationEmailServerConfiguration
                {
                    HostName = this.InputObject.ServerName,
                    Port = this.InputObject.PortNumber,
                    Protocol = EnumConverter.EmailProtocolTypeMapping[(EmailProtocolType)Enum.Parse(typeof(EmailProtocolType), this.InputObject.ProtocolType.ToString())],
                    RequiresAuthentication = this.InputObject.RequiresAuthentication,
                    Sender = this.InputObject.SenderEmailAddress,
                    UserName = this.Credential != null ? this.Credential.UserName : this.InputObject.Credential?.UserName
                };
            }
            else if (this.ParameterSetName == "UidSet")
            {
                // Every field here comes from mandatory UidSet parameters except UserName, which
                // is null when -Credential is omitted.
                testMonitorNotificationEmailServerConfiguration = new MonitorNotificationEmailServerConfiguration
                {
                    HostName = this.ServerName,
                    Port = this.PortNumber,
                    Protocol = EnumConverter.EmailProtocolTypeMapping[(EmailProtocolType)Enum.Parse(typeof(EmailProtocolType), this.ProtocolType.ToString())],
                    RequiresAuthentication = this.RequiresAuthentication,
                    Sender = this.SenderEmailAddress,
                    UserName = this.Credential?.UserName
                };
            }

            // The password comes from -Credential when given; otherwise, for an input object,
            // from the input object's own credential, matching the user name sent. An empty
            // password (as Get-MonitorNotificationEmailServerConfiguration returns) sends none.
            PasswordContainer passwordContainer = null;
            // A -Credential whose password is null sends no password. It does not fall back to the
            // input object, because the next branch requires Credential to be null.
            if (this.Credential != null && this.Credential.Password != null)
            {
                passwordContainer = PasswordContainer.FromSecureString(this.Credential.Password);
            }
            else if (this.Credential == null && this.ParameterSetName == "InputObjectSet" && this.InputObject?.Credential?.Password?.Length > 0)
            {
                // The null-conditional chain makes the comparison false if the input object, its
                // credential or its password is null. The same happens when the password is empty,
                // so none is sent in those cases.
                passwordContainer = PasswordContainer.FromSecureString(this.InputObject.Credential.Password);
            }

            bool result;
            // The addresses are passed as bound, including any collected from the pipeline or
            // remaining arguments. The password goes as a plain string, or null.
            var returnRecordResult = this.Proxy.TestMonitorNotificationEmailServerConfiguration(out result, testMonitorNotificationEmailServerConfiguration, this.EmailAddresses, passwordContainer?.Password);
            if (returnRecordResult.IsSuccess)
            {
                // With a single bool, enumerating the collection still writes just that one value.
                this.WriteObject(result, true);
            }

            return returnRecordResult;
        }
    }
}
