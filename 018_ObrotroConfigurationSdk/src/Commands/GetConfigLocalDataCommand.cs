using System;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// <para type="synopsis">
    /// Gets Controller configuration information.
    /// </para>      
    /// <para type="description">
    /// The Get-ConfigLocalData cmdlet gets configuration information from the Controller.
    /// </para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigLocalData")]
    [OutputType(typeof(LocalData))]
    public class GetConfigLocalDataCommand : WcfCmdletBase
    {
        #region Main implementation of cmdlet

        /// <summary>
        /// Non-null only when the default connection failed and the v2 contract opened; Process
        /// uses it to pick the proxy.
        /// </summary>
        private ConfigurationContractClient clientV2;

        protected override ReturnRecord Process()
        {
            LocalData localData;

            // The v2 proxy is used only if the fallback connection was made; otherwise the default
            // proxy is called.
            ReturnRecord result = clientV2 == null ? this.Proxy.GetLocalData(out localData) : this.ProxyV2.GetLocalData(out localData);

            if (result.IsSuccess)
            {
                this.WriteObject(localData);
            }

            return result; 
        }

        /// <summary>
        /// Gets the v2 proxy to the configuration contract.
        /// </summary>
        protected IConfigurationContract ProxyV2 { get { return this.clientV2; } }        

        /// <summary>
        /// Sets up the proxies, falling back to the v2 contract
        /// </summary>
        /// <param name="terminateOnFailure">Terminate processing on failure when true.</param>
        /// <returns>Returns true for success.</returns>
        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // The base attempt is told not to terminate so a failure can fall through to the v2
            // contract.
            bool opened = base.OpenConnection(false);
            if (!opened)
            {
                try
                {
                    this.clientV2 = new ConfigurationContractClient(
                        this.AdminAddress,
                        "Obrotro/ConfigurationContract/v2",
                        this.AdminBinding,
                        this.BearerTokenAuthType,
                        this.BearerToken,
                        this.AdminClientIP,
                        this.TraceParent,
                        this.TraceState,
                        this.Log,
                        this.VirtualSiteId,
                        null,
                        null);
                }
                catch (AdminConnectionException e)
                {
                    // Admin connection errors always stop the command, whatever terminateOnFailure
                    // says.
                    this.ThrowTerminatingError(ErrorRecordGenerator(e));
                }
                catch (CommunicationException e)
                {
                    // Communication errors are swallowed when terminateOnFailure is false, and the
                    // method then returns false.
                    if (terminateOnFailure)
                    {
                        this.HandleConnectionException(e);
                    }
                }
                catch (Exception exception)
                {
                    this.HandleConnectionException(exception);
                }
            }
            // Success is judged by the base connection, or else by the v2 client.
            return opened || this.clientV2 != null;
        }

        #endregion
    }
}
