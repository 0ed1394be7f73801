/*
 * Removes one address from a hypervisor connection's address list, where the connection is named
 * or identified by Uid. The list-cmdlet base class calls one of two overrides.
 * UpdateServerConnection sends the removal to the service through the proxy along with LoggingId.
 * UpdateLocalConnection edits the connection held in the drive's session data. Each returns the
 * status record paired with the modified connection.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Removes an address from an existing address list on a Hypervisor Connection object
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypHypervisorConnectionAddress")]
    [OutputType(typeof(void))]
    public class RemoveHypHypervisorConnectionAddressCommand : HypervisorConnectionListCmdlet
    {
        #region Overrides of HypervisorConnectionListCmdlet

        /// <inheritdoc cref="HypervisorConnectionListCmdlet.UpdateServerConnection" />
        protected override (ReturnRecord, HypervisorConnection) UpdateServerConnection(string connectionName, bool isUid, Guid connectionId)
        {
            ReturnRecord result;
            HypervisorConnection modifiedConnection;

            // isUid picks the key: when false the connection is found by name and connectionId is
            // ignored, and when true only connectionId is used.
            if (!isUid)
            {
                this.VerboseWriter("Removing address for hypervisorConnection name");
                result = this.Proxy.RemoveAddressForHypervisorConnectionName(
                    out modifiedConnection,
                    connectionName,
                    this.HypervisorAddress,
                    this.LoggingId);
            }
            else
            {
                this.VerboseWriter("Removing address for hypervisorConnection id");
                result = this.Proxy.RemoveAddressForHypervisorConnectionId(
                    out modifiedConnection,
                    connectionId,
                    this.HypervisorAddress,
                    this.LoggingId);
            }

            // modifiedConnection comes from the proxy's out parameter and is returned alongside
            // the status, whatever that status is.
            return new ValueTuple< ReturnRecord , HypervisorConnection>(result, modifiedConnection);
        }

        /// <inheritdoc cref="HypervisorConnectionListCmdlet.UpdateLocalConnection" />
        protected override (ReturnRecord, HypervisorConnection) UpdateLocalConnection(
            string connectionName,
            HypervisorDriveInfo sessionData,
            bool isUid,
            Guid connectionId)
        {
            (ReturnRecord result, HypervisorConnection connection) modifyResult;

            // Same name-or-Uid choice as the server path, but here the session data performs the
            // removal and already returns the tuple.
            if (!isUid)
            {
                this.VerboseWriter("Removing address for hypervisorConnection name");
                modifyResult = sessionData.RemoveHypervisorAddressForConnectionName(connectionName, this.HypervisorAddress);
            }
            else
            {
                this.VerboseWriter("Removing address for hypervisorConnection id");
                modifyResult = sessionData.RemoveHypervisorAddressForConnectionUid(connectionId, this.HypervisorAddress);
            }

            return modifyResult;
        }

        #endregion
    }
}
