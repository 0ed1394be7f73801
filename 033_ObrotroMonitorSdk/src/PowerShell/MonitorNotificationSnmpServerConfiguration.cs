using System.Runtime.Serialization;
using Obrotro.Monitor.Sdk.Cmdlets.Enums;

namespace Obrotro.Monitor.Sdk.PowerShell
{
    /// <summary>
    /// Describes the configuration for the SNMP server to be notified.
    /// </summary>
    public class MonitorNotificationSnmpServerConfiguration
    {
        /// <summary>
        /// Host name of the SNMP server.
        /// </summary>
        [DataMember]
        public string ServerName { get; set; }

        ///<summary>
        /// Port number on which the SNMP server is running
        ///</summary>
        [DataMember]
        public long PortNumber { get; set; }

        ///<summary>
        /// Sender (Monitor Service) displayed to the SNMP server
        ///</summary>
        [DataMember]
        public string SnmpSender { get; set; }

        ///<summary>
        /// Engine ID of the SNMP server.
        ///</summary>
        [DataMember]
        public string EngineId { get; set; }

        ///<summary>
        /// The password with which to authenticate to the SNMP server
        /// </summary>
        public string AuthPassword { get; set; }

        ///<summary>
        /// The password by which to encode the SNMP messages to the SNMP server
        /// </summary>
        [DataMember]
        public string PrivatePassword { get; set; }

        ///<summary>
        /// The algorithm by which to encode the SNMP messages to the SNMP server
        /// </summary>
        [DataMember]
        public PrivacyProtocolType PrivatePasswordProtocol { get; set; }

        ///<summary>
        /// The algorithm with which to authenticate to the SNMP server
        /// </summary>
        [DataMember]
        public AuthProtocolType AuthPasswordProtocol { get; set; }

        /// <summary>
        /// Well known string between the notification server and the SNMP receiver used for notification by community
        /// </summary>
        [DataMember]
        public string CommunityString { get; set; }

        ///<summary>
        /// Protocol for the server
        ///</summary>
        [DataMember]
        public SnmpProtocolType Protocol { get; set; }

        /// <summary>
        /// Copies values from the SDK object to the PowerShell object.
        /// </summary>
        /// <param name="configuration">SDK configuration object to copy from.</param>
        public static MonitorNotificationSnmpServerConfiguration Copy(Sdk.MonitorNotificationSnmpServerConfiguration configuration)
        {
            // The enum casts are numeric, so the shell and service enums must share the same
            // underlying values. A number with no matching member passes through unchanged. A null
            // configuration throws NullReferenceException on the first property read.
            return new MonitorNotificationSnmpServerConfiguration()
            {
                ServerName = configuration.HostName,
                PortNumber = configuration.Port,
                SnmpSender = configuration.Sender,
                AuthPassword = configuration.AuthPassword,
                AuthPasswordProtocol = (AuthProtocolType)configuration.AuthPasswordProtocol,
                PrivatePassword = configuration.PrivatePassword,
                PrivatePasswordProtocol = (PrivacyProtocolType)configuration.PrivatePasswordProtocol,
                EngineId = configuration.EngineId,
                CommunityString = configuration.CommunityString,
                Protocol = (SnmpProtocolType)configuration.Protocol
            };
        }
    }
}
