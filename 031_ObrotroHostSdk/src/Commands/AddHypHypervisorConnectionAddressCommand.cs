/*
 * Cmdlet that adds the HypervisorAddress value to a hypervisor connection by filling in the two
 * update hooks of its base class. UpdateServerConnection sends the address through the service
 * proxy, using the id call when isUid is true and the name call otherwise. UpdateLocalConnection
 * makes the same choice against the drive session data it is given, rather than the service. Both
 * return the result record together with the changed connection as a tuple.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Adds hostnames/addresses to a hypervisor connection.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "HypHypervisorConnectionAddress")]
    [OutputType(typeof(HypervisorConnection))]
    public class AddHypHypervisorConnectionAddressCommand : HypervisorConnectionListCmdlet
    {
        protected override (ReturnRecord, HypervisorConnection) UpdateServerConnection(string connectionName, bool isUid, Guid connectionId)
        {
            HypervisorConnection outputHypConnection;
            ReturnRecord result;
            // isUid alone picks the branch. When it is false, connectionId is ignored; when it is
            // true, connectionName is ignored.
            if (isUid == false)
            {
                VerboseWriter("Adding address for hypervisorConnection name " + connectionName);
                result = this.Proxy.AddAddressToHypervisorConnectionName(out outputHypConnection, connectionName, HypervisorAddress, LoggingId);
            }
            else
            {
                VerboseWriter("Adding address for hypervisorConnection id " + connectionId);
                result = this.Proxy.AddAddressToHypervisorConnectionId(out outputHypConnection, connectionId, HypervisorAddress, LoggingId);
            }
            return (result, outputHypConnection);
        }

        /// <summary>
        /// Works on the in-session drive data rather than the service. Unlike the server path, its
        /// verbose messages omit the name or id.
        /// </summary>
        protected override (ReturnRecord, HypervisorConnection) UpdateLocalConnection(string connectionName, Obrotro.Host.Sdk.HypervisorDriveInfo sessionData, bool isUid, Guid connectionId)
        {
            HypervisorConnection changedHypervisorConnection;
            ReturnRecord retVal1;
            if (isUid == false)
            {
                this.VerboseWriter("Adding address for hypervisorConnection name");
                (retVal1, changedHypervisorConnection) = sessionData.AddHypervisorAddressToConnectionName(connectionName, this.HypervisorAddress);
            }
            else
            {
                this.VerboseWriter("Adding address for hypervisorConnection id");
                (retVal1, changedHypervisorConnection) = sessionData.AddHypervisorAddressToConnectionUid(connectionId, this.HypervisorAddress);
            }
            return (retVal1, changedHypervisorConnection);
        }
    }
}
