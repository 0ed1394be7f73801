/*
 * Removes one metadata property from hypervisor connections or hosting units. Removals on the
 * server go through the proxy with a one-entry dictionary that maps Property to null. Connections
 * held only in the drive's session data are edited there by name or Uid. Every path returns a
 * MetadataModification that carries no object, only the status.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Removes metadata from an existing metadata list on objects
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypMetadata")]
    [OutputType(typeof(void))]
    public class RemoveHypMetadataCommand : UpdateMetadataCmdlet
    {
        /// <summary>
        /// Gets or sets the metadata property name
        /// </summary>
        [Parameter]
        [ValidateNotNull]
        public string Property { get; set; }
        
        protected override MetadataModification UpdateServerConnectionMetadata(string connectionName, Guid connectionId)
        {
            // The connection is sent both as a one-element id array and by name. The dictionary
            // holds just the property name, with a null value.
            ReturnRecord result = this.Proxy.RemoveHypHypervisorConnectionMetadata(
                new[] { connectionId },
                connectionName,
                new Dictionary<string, string>(1) { { this.Property, null } },
                this.LoggingId);

            return new MetadataModification(null, result);
        }

        protected override MetadataModification UpdateLocalConnectionMetadata
            (string connectionName, Guid connectionId, bool useId, HypervisorDriveInfo sessionData)
        {
            ReturnRecord result;
            // When useId is false the connection is looked up by name; when true, by Uid.
            if (!useId)
            {
                result = sessionData.RemoveMetadataForConnectionName(connectionName, this.Property);
            }
            else
            {
                result = sessionData.RemoveMetadataForConnectionUid(connectionId, this.Property);
            }

            return new MetadataModification(null, result);
        }

        protected override MetadataModification UpdateHostingUnitMetadata(string hostingUnitName, Guid hostingUnitId)
        {
            // Same request shape as for connections, sent for a hosting unit.
            ReturnRecord result = this.Proxy.RemoveHypHostingUnitMetadata(
                new[] { hostingUnitId },
                hostingUnitName,
                new Dictionary<string, string>(1) { { this.Property, null } },
                this.LoggingId);

            return new MetadataModification(null, result);
        }
    }
}
