/*
 * Reads the stored SNMP notification settings, overlays the caller's values on them, and sends the
 * merged record back through the same proxy. With an input object, every field this code sets is
 * taken from that object. With individual parameters, only the values supplied change and the rest
 * keep their stored values. Auth and privacy passwords are length-checked, turned into plain
 * strings, and passed to the proxy beside the configuration rather than inside it. On success the
 * service's reply is written to the pipeline.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using Obrotro.Monitor.Sdk.PowerShell;
using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Security;
using Obrotro.Monitor.Sdk;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Monitor.Sdk.Commands
{
    /// <summary>
    /// Updates Monitor Notification SNMP Server Configuration.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "MonitorNotificationSnmpServerConfiguration", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(new Type[] { typeof(Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationSnmpServerConfiguration) })]
    public class SetMonitorNotificationSnmpServerConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets InputObject.
        /// </summary>
        [Parameter(ParameterSetName = "InputObjectSet", Position = 0, Mandatory = true)]
        public Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationSnmpServerConfiguration InputObject { get; set; }

        /// <summary>
        /// Gets or sets ServerName.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets PortNumber.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public int? PortNumber { get; set; }

        /// <summary>
        /// Gets or sets SnmpSender.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public string SnmpSender { get; set; }

        /// <summary>
        /// Gets or sets EngineId.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public string EngineId { get; set; }

        /// <summary>
        /// Gets or sets AuthPassword.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public SecureString AuthPassword { get; set; }

        /// <summary>
        /// Gets or sets PrivatePassword.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public SecureString PrivPassword { get; set; }

        /// <summary>
        /// Gets or sets PrivatePasswordProtocol.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public PrivacyProtocolType? PrivPasswordProtocol { get; set; }

        /// <summary>
        /// Gets or sets AuthPasswordProtocol.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public AuthProtocolType? AuthPasswordProtocol { get; set; }

        /// <summary>
        /// Gets or sets CommunityString.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public string CommunityString { get; set; }

        /// <summary>
        /// Gets or sets Protocol.
        /// </summary>
        [Parameter(ParameterSetName = "NonInputObjectSet")]
        public SnmpProtocolType? Protocol { get; set; }

        /// <summary>
        /// Processes the call.
        /// </summary>
        protected override ReturnRecord Process()
        {
            MonitorNotificationSnmpServerConfiguration[] currentSnmpConfiguration;
            // Only the first entry returned by the service is used. If the call fails without an
            // input object, its record is returned; otherwise a failed or empty result starts the
            // update from an empty configuration instead.
            var returnRecord = this.Proxy.GetMonitorNotificationSnmpServerConfiguration(out currentSnmpConfiguration);
            // This object is either the first stored entry or a fresh one. It is changed in place
            // below and then sent as the whole update.
            MonitorNotificationSnmpServerConfiguration currentSnmpConfigurationObj = null;

            // Both containers stay null unless the matching password parameter is bound, and null
            // reaches the proxy as "no password". Because AuthPassword and PrivPassword belong
            // only to NonInputObjectSet, both stay null whenever an input object is used.
            PasswordContainer authPassword = null;
            PasswordContainer privatePassword = null;
            
            if (!returnRecord.IsSuccess && this.InputObject == null)
            {
                return returnRecord;
            }

            if (returnRecord.IsSuccess && currentSnmpConfiguration != null && currentSnmpConfiguration.Any())
            {
                currentSnmpConfigurationObj = currentSnmpConfiguration.First();
            }
            else
            {
                currentSnmpConfigurationObj = new MonitorNotificationSnmpServerConfiguration();
            }

            // AuthPasswordProtocol is nullable, so when it is omitted the comparison null != None
            // is true and a supplied password is still checked and sent. Only an explicit None
            // skips it. For example, a six-character -AuthPassword with no protocol throws, but
            // the same password with -AuthPasswordProtocol None is ignored.
            if (AuthPasswordProtocol != AuthProtocolType.None && this.AuthPassword != null)
            {
                authPassword = PasswordContainer.FromSecureString(this.AuthPassword);
                // The length is counted on the plain string. Eight characters pass and seven
                // throw, and the throw happens before any update reaches the service.
                if (authPassword.Password.Length < 8)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, nameof(AuthPassword) + " lenght should greater than 8 character"));
                }
            }

            // The privacy password follows the same rule: an omitted protocol still validates, and
            // only an explicit None skips it.
            if (PrivPasswordProtocol != PrivacyProtocolType.None && this.PrivPassword != null)
            {
                privatePassword = PasswordContainer.FromSecureString(this.PrivPassword);
                if (privatePassword.Password.Length < 8)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, nameof(PrivPassword) + " lenght should greater than 8 character"));
                }
            }

            // The PowerShell property names are mapped to the service names (ServerName to
            // HostName, PortNumber to Port, SnmpSender to Sender), and enums are cast to the ints
            // the service stores. The password strings are copied from the input object into the
            // configuration itself.
            if (this.InputObject != null)
            {
                currentSnmpConfigurationObj.HostName = this.InputObject.ServerName;
                currentSnmpConfigurationObj.Port = this.InputObject.PortNumber;
                currentSnmpConfigurationObj.Sender = this.InputObject.SnmpSender;
                currentSnmpConfigurationObj.AuthPassword = this.InputObject.AuthPassword;
                currentSnmpConfigurationObj.AuthPasswordProtocol = (int)this.InputObject.AuthPasswordProtocol;
                currentSnmpConfigurationObj.PrivatePassword = this.InputObject.PrivatePassword;
                currentSnmpConfigurationObj.PrivatePasswordProtocol = (int)this.InputObject.PrivatePasswordProtocol;
                currentSnmpConfigurationObj.EngineId = this.InputObject.EngineId;
                currentSnmpConfigurationObj.CommunityString = this.InputObject.CommunityString;
                currentSnmpConfigurationObj.Protocol = (int)this.InputObject.Protocol;
            }
            else
            {
                // Null means "not supplied", so an empty string still overwrites. For example,
                // -ServerName "" clears the stored host name, while omitting the parameter keeps
                // it.
                currentSnmpConfigurationObj.HostName = this.ServerName == null ? currentSnmpConfigurationObj.HostName : this.ServerName;
                // For example, a stored port of 1000 stays 1000 when -PortNumber is omitted, and
                // becomes 2000 with -PortNumber 2000.
                currentSnmpConfigurationObj.Port = !this.PortNumber.HasValue ? currentSnmpConfigurationObj.Port : this.PortNumber.Value;
                currentSnmpConfigurationObj.Sender = this.SnmpSender == null ? currentSnmpConfigurationObj.Sender : this.SnmpSender;
                // The service stores both protocol choices as ints, so a supplied enum is cast. An
                // omitted one keeps the stored int untouched.
                currentSnmpConfigurationObj.AuthPasswordProtocol = this.AuthPasswordProtocol == null ? currentSnmpConfigurationObj.AuthPasswordProtocol : (int)this.AuthPasswordProtocol;
                currentSnmpConfigurationObj.PrivatePasswordProtocol = this.PrivPasswordProtocol == null ? currentSnmpConfigurationObj.PrivatePasswordProtocol : (int)this.PrivPasswordProtocol;
                currentSnmpConfigurationObj.EngineId = this.EngineId == null ? currentSnmpConfigurationObj.EngineId : this.EngineId;
                currentSnmpConfigurationObj.CommunityString = this.CommunityString == null ? currentSnmpConfigurationObj.CommunityString : this.CommunityString;
                // When -Protocol is omitted, the stored int is cast to SnmpProtocolType and back
                // again, so the value is unchanged. Otherwise the supplied enum's int replaces it.
                currentSnmpConfigurationObj.Protocol = (int)(!this.Protocol.HasValue ? (SnmpProtocolType)currentSnmpConfigurationObj.Protocol : this.Protocol.Value);
            }

            MonitorNotificationSnmpServerConfiguration result;
            // The passwords travel as separate plain-string arguments, null when not supplied,
            // alongside the merged configuration.
            var returnRecordResult = this.Proxy.SetMonitorNotificationSnmpServerConfiguration(out result, currentSnmpConfigurationObj, authPassword?.Password, privatePassword?.Password);
            if (returnRecordResult.IsSuccess)
            {
                // Output is written only on success. On failure the service's record is returned
                // and nothing reaches the pipeline.
                this.WriteObject(Obrotro.Monitor.Sdk.PowerShell.MonitorNotificationSnmpServerConfiguration.Copy(result));
            }

            return returnRecordResult;
        }
    }
}
