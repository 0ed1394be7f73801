using System;
using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Cmdlet for adding metadata to HypVisor objects
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "HypMetadata")]
    [OutputType(typeof(Metadata))]
    public class AddHypMetadataCommand : UpdateMetadataCmdlet
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the metadata property to add to the connection
        /// </summary>
        [ParameterAttribute(Mandatory = true, Position = 1)]
        [ValidateNotNull]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Property { get; set; }

        /// <summary>
        /// Gets or sets the value of the metadata property to add to the connection
        /// </summary>
        [ParameterAttribute(Mandatory = true, Position = 2)]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        #endregion

        #region UpdateMetadataCmdlet methods

        /// <summary>
        /// Update the metadata for a server connection
        /// </summary>
        /// <param name="connectionName">The name to use to identify the connection</param>
        /// <param name="connectionId">The id to use to identify the connection</param>
        /// <returns>The updated metadata, and the SDK return record</returns>
        protected override MetadataModification UpdateServerConnectionMetadata(string connectionName, Guid connectionId)
        {
            // Filled by the service call below; it holds the metadata the service reports after
            // the change.
            Dictionary<string, string> newMetadata;

            // Only one property/value pair is sent. The connection is identified by both its id
            // and its name, and the false argument is passed through unchanged to the service.
            var result =
                Proxy.SetHypHypervisorConnectionMetadata(
                    out newMetadata,
                    new Guid[] { connectionId },
                    connectionName,
                    new Dictionary<string, string> { { Property, Value } },
                    false,
                    LoggingId);

            // The SDK return record travels with the metadata, so the caller can report failure
            // even when newMetadata is null.
            return new MetadataModification(newMetadata, result);
        }

        /// <summary>
        /// Update the metadata for a local connection
        /// </summary>
        /// <param name="connectionName">The name to use to identify the connection</param>
        /// <param name="connectionId">The id to use to identify the connection</param>
        /// <param name="useId">Whether the connection is going to be identified by its guid or not</param>
        /// <param name="sessionData">Driver info from the driver</param>
        /// <returns>The updated metadata, and the SDK return record</returns>
        protected override MetadataModification UpdateLocalConnectionMetadata(string connectionName, Guid connectionId, bool useId, HypervisorDriveInfo sessionData)
        {
            Metadata metaData;
            ReturnRecord result;

            // When useId is false the connection is found by name and connectionId is ignored;
            // when it is true, only the uid is used.
            if (!useId)
            {
                result = sessionData.AddMetadataToConnectionName(connectionName, Property, Value, out metaData);
            }
            else
            {
                result = sessionData.AddMetadataToConnectionUid(connectionId, Property, Value, out metaData);
            }

            // It stays null if the driver returned no metadata, for example when the add failed.
            // The result record is still returned, so a failure is not lost.
            Dictionary<string, string> newMetadata = null;
            if (metaData != null)
            {
                // The driver hands back a single Metadata entry, so the dictionary holds exactly
                // one pair, matching the shape of the service path.
                newMetadata = new Dictionary<string, string> { {
                        metaData.Property,
                        metaData.Value } };
            }

            return new MetadataModification(newMetadata, result);
        }

        /// <summary>
        /// Update the metadata for a hosting unit
        /// </summary>
        /// <param name="hostingUnitName">The name to use to identify the hosting unit</param>
        /// <param name="hostingUnitId">The id to use to identify the hosting unit</param>
        /// <returns>The updated metadata, and the SDK return record</returns>
        protected override MetadataModification UpdateHostingUnitMetadata(string hostingUnitName, Guid hostingUnitId)
        {
            Dictionary<string, string> newMetadata;

            // This mirrors the connection path: one pair is sent, and the hosting unit is
            // identified by both id and name.
            var result = Proxy.SetHypHostingUnitMetadata(
                       out newMetadata,
                       new Guid[] { hostingUnitId },
                       hostingUnitName,
                       new Dictionary<string, string> { { Property, Value } },
                       false,
                       LoggingId);

            return new MetadataModification(newMetadata, result);
        }
        
        #endregion
    }

}
