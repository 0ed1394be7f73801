using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

#pragma warning disable SA1300 // Wcf migrated types are named according to their wcf counterpart

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Defines parameters used when creating a new hypervisor connection.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NewHypervisorExtendedConnectionParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.Logic")]
    public class NewHypervisorExtendedConnectionParameters
    {
        /// <summary>
        /// Gets or sets an array of IP addresses or FQDNs used to reach the hypervisor.
        /// </summary>
        [DataMember]
        public string[] Addresses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to store the hypervisor credentials against the
        /// machine catalog (if the At-Rest Encryption feature is disabled) or to associate
        /// the encrypted hypervisor credentials with the created hypervisor connection.
        /// </summary>
        [DataMember]
        public bool Commit { get; set; }

        /// <summary>
        /// Gets or sets the type of connection this will be. If left
        /// unspecified then it will be inferred from the addresses.
        /// </summary>
        [DataMember]
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Gets or sets any additional properties used by the hypervisor connection.
        /// </summary>
        [DataMember]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets a dictionary of metadata key/value pairs
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Gets or sets the plugin hypervisor connection name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the password to use when connecting to the hypervisor.
        /// </summary>
        [DataMember]
        public char[] Password { get; set; }

        /// <summary>
        /// Gets or sets the plugin ID of the hypervisor plugin.
        /// </summary>
        [DataMember]
        public string PluginId { get; set; }

        /// <summary>
        /// Gets or sets the path/s which will limit what the user can see through the host UI.
        /// Caller is only allowed to pass singular scopes
        /// </summary>
        [DataMember]
        public string[] Scope { get; set; }

        /// <summary>
        /// Gets or sets a set of thumbprints ordered by preference, taken from the leaf
        /// certificate offered by the hypervisor when connecting.
        /// </summary>
        [DataMember]
        public string[] SslThumbprints { get; set; }

        /// <summary>
        /// Gets or sets the user name to use with the hypervisor.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the ZoneUid. Only required when NetScaler is specified in custom properties.
        /// </summary>
        [DataMember]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Shallow copy.
        /// </summary>
        /// <returns>A shallow copy of these parameters.</returns>
        public NewHypervisorExtendedConnectionParameters ShallowCopy()
        {
            return (NewHypervisorExtendedConnectionParameters)this.MemberwiseClone();
        }
    }
}
