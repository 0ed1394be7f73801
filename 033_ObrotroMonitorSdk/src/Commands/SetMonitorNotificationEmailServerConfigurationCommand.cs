using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using Obrotro.Monitor.Sdk.Utilities;
using Obrotro.Monitor.Sdk.PowerShell;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    ///     The SetMonitorNotificationEmailServerConfigurationCommand class.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "MonitorNotificationEmailServerConfiguration", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(PowerShell.MonitorNotificationEmailServerConfiguration))]
    public class SetMonitorNotificationEmailServerConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     Gets or sets the inputObject parameter.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Position = 0, Mandatory = true)]
        public PowerShell.MonitorNotificationEmailServerConfiguration InputObject { get; set; }


        /// <summary>
        ///     The gets or sets the ProtocolType;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = true)]
        public EmailProtocolType ProtocolType { get; set; }

        /// <summary>
        ///     The gets or sets the ServerName;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = true)]
        public string ServerName { get; set; }

        /// <summary>
        ///     The gets or sets the PortNumber;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = true)]
        public int PortNumber { get; set; }

        /// <summary>
        ///     The gets or sets the SenderEmailAddress;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = true)]
        public string SenderEmailAddress { get; set; }

        /// <summary>
        ///     The gets or sets the RequiresAuthentication;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = true)]
        public bool RequiresAuthentication { get; set; }

        /// <summary>
        ///     The gets or sets the Credential;
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet", Mandatory = false)]
        [Credential]
        public PSCredential Credential { get; set; }

        /// <summary>
        ///     The Process method of the SetMonitorNotificationEmailServerConfigurationCommand.
        /// </summary>
        /// <returns>ReturnCode value.</returns>
        protected override ReturnRecord Process()
        {
            // Retrieve all configured email servers.
            MonitorNotificationEmailServerConfiguration[] allEmailServerConfigurations;
            // Existing configurations are fetched so that an entry for the same protocol is
            // updated in place rather than replaced with a blank one. Fields this cmdlet does not
            // set keep their stored values.
            var getReturnCode = Proxy.GetMonitorNotificationEmailServerConfiguration(out allEmailServerConfigurations);
            MonitorNotificationEmailServerConfiguration targetConfiguration = null;

            // If we were able to retrieve the existing email server configurations, attempt to find the existing configuration for the user-specified email protocol.
            if (getReturnCode.IsSuccess && allEmailServerConfigurations != null && allEmailServerConfigurations.Any())
            {
                string inputProtocol = null;
                if (InputObject != null)
                {
                    // InputObject carries the protocol as a string, so it is parsed to
                    // EmailProtocolType and then mapped to the service's protocol name. A name
                    // that is not in the enum makes Enum.Parse throw.
                    inputProtocol = EnumConverter.EmailProtocolTypeMapping[(EmailProtocolType)System.Enum.Parse(typeof(EmailProtocolType), InputObject.ProtocolType)];
                }
                else
                {
                    inputProtocol = EnumConverter.EmailProtocolTypeMapping[ProtocolType];
                }

                // Protocol names are compared case-insensitively, and the first match wins if
                // several exist.
                targetConfiguration = allEmailServerConfigurations.FirstOrDefault(x => string.Equals(x.Protocol, inputProtocol, StringComparison.OrdinalIgnoreCase));
            }

            // If we were unable to find any existing email server configurations for the user-specified protocol type, start out with a default object.
            if (targetConfiguration == null)
            {
                // With no match, or when the lookup failed or returned nothing, a new object is
                // started, so the set call creates the entry.
                targetConfiguration = new MonitorNotificationEmailServerConfiguration();
            }

            // Convert the password from the user-provided credential into a PasswordContainer object to pass to the FMA layer.
            PasswordContainer password = null;

            // update the email server configuration based on the InputObject or the new parameters
            if (InputObject != null)
            {
                targetConfiguration.HostName = InputObject.ServerName;
                targetConfiguration.Port = InputObject.PortNumber;
                // Protocol is set again even for a matched entry, so a new object also gets the
                // requested protocol.
                targetConfiguration.Protocol = 
                    EnumConverter.EmailProtocolTypeMapping[(EmailProtocolType)System.Enum.Parse(typeof(EmailProtocolType),  InputObject.ProtocolType)];
                targetConfiguration.RequiresAuthentication = InputObject.RequiresAuthentication;
                targetConfiguration.Sender = InputObject.SenderEmailAddress;

                // Turning authentication off clears the stored user name. No password is sent in
                // that case.
                if (!InputObject.RequiresAuthentication)
                {
                    targetConfiguration.UserName = null;
                }
                else if (InputObject.Credential != null && InputObject.Credential.Password != null)
                {
                    // The user name and password are only replaced when a credential with a
                    // password is given. If authentication is required but no credential is given,
                    // the existing user name is kept and the password passed on is null.
                    targetConfiguration.UserName = InputObject.Credential.UserName;
                    password = PasswordContainer.FromSecureString(InputObject.Credential.Password);
                }
            }
            else
            {
                targetConfiguration.HostName = ServerName;
                targetConfiguration.Port = PortNumber;
                targetConfiguration.Protocol = EnumConverter.EmailProtocolTypeMapping[ProtocolType];
                targetConfiguration.RequiresAuthentication = RequiresAuthentication;
                targetConfiguration.Sender = SenderEmailAddress;

                if (!RequiresAuthentication)
                {
                    // This mirrors the InputObject branch: the user name is cleared when
                    // authentication is not required.
                    targetConfiguration.UserName = null;
                }
                else if (Credential != null && Credential.Password != null)
                {
                    targetConfiguration.UserName = Credential.UserName;
                    password = PasswordContainer.FromSecureString(Credential.Password);
                }
            }



            // Apply the changes to the email server configuration back to the user-specified protocol type.
            MonitorNotificationEmailServerConfiguration updatedEmailServerConfiguration;
            // The password travels as a separate argument rather than on the configuration object,
            // and password?.Password gives null when no credential was taken.
            var setReturnCode = Proxy.SetMonitorNotificationEmailServerConfiguration(out updatedEmailServerConfiguration, targetConfiguration, password?.Password);
            
            // If the updated email server configuration was successfully updated, write it back to the user
            if (setReturnCode.IsSuccess)
            {
                // Only the configuration returned by the service is written out, converted to the
                // PowerShell type; on failure, nothing is written.
                WriteObject(PowerShell.MonitorNotificationEmailServerConfiguration.Copy(updatedEmailServerConfiguration));
            }

            return setReturnCode;
        }
    }
}
