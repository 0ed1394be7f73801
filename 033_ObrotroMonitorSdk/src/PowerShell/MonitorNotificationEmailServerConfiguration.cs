/*
 * Holds the PowerShell-facing view of an email server configuration, built from the SDK type by
 * Copy. Protocol is kept as a private enum and exposed as text.
 */
using Obrotro.Monitor.Sdk.Cmdlets.Enums;
using System;
using System.Management.Automation;
using System.Runtime.Serialization;

namespace Obrotro.Monitor.Sdk.PowerShell
{
    public class MonitorNotificationEmailServerConfiguration
    {
        private EmailProtocolType protocolType { get; set; }

        /// <summary>
        /// The getter returns the enum member name. The setter parses case-insensitively and throws
        /// if the text names no EmailProtocolType member.
        /// </summary>
        [DataMember(Name = "ProtocolType")]
        public string ProtocolType { get => this.protocolType.ToString(); set => this.protocolType = (EmailProtocolType)Enum.Parse(typeof(EmailProtocolType), value, ignoreCase: true); }

        [DataMember]
        public String ServerName { get; set; }

        [DataMember]
        public long PortNumber { get; set; }

        [DataMember]
        public String SenderEmailAddress { get; set; }

        [DataMember]
        public bool RequiresAuthentication { get; set; }

        [DataMember]
        public PSCredential Credential { get; set; }

        /// <summary>
        /// HostName, Port and Sender are copied into ServerName, PortNumber and SenderEmailAddress.
        /// The protocol goes through ConvertToSdkValue, is turned into text and is parsed back by
        /// the ProtocolType setter. Only the user name is carried into Credential, paired with an
        /// empty SecureString, and Credential is null when there is no user name.
        /// </summary>
        public static MonitorNotificationEmailServerConfiguration Copy(Sdk.MonitorNotificationEmailServerConfiguration configuration)
        {
            return new MonitorNotificationEmailServerConfiguration()
            {
                ServerName = configuration.HostName,
                PortNumber = configuration.Port,
                ProtocolType = EnumConverter.EmailProtocolTypeMapping.ConvertToSdkValue(configuration.Protocol).ToString(),
                RequiresAuthentication = configuration.RequiresAuthentication,
                SenderEmailAddress = configuration.Sender,
                Credential = (configuration.UserName != null) ? new PSCredential(configuration.UserName, new System.Security.SecureString()) : null
            };
        }
    }
}
