/*
 * Opens and holds one WCF client channel of contract T for a ConnectionSpec, over a binding picked
 * by the spec's SdkBinding and tuned by the manager's type and the target service instance. The
 * constructor builds the binding, configures the ChannelFactory (impersonation, serializer graph
 * limit, trace-context behavior and, for cloud-trust managers, authentication and optional
 * localhost routing), then creates and opens the channel. A timeout or a missing endpoint there
 * becomes a CommunicationException. CallAndRetry runs a caller's operation with extra outgoing
 * headers and, on any failure, replaces the shared channel under a lock and tries once more.
 * Dispose closes or aborts the channel and then the factory, after which CallAndRetry throws
 * ObjectDisposedException.
 */
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.InterServiceManager.Utilities;
using Obrotro.Fma.Sdk.InterServiceManager.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf.Client;
using Obrotro.Xaxd.Utils.Networking;
using Obrotro.Xaxd.Wcf.Client.Core;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    internal class AdminConnection<T> : IAdminConnection<T> where T : class
    {
        /// <summary>
        /// Applied per operation in ConfigureChannelFactorySettings, where it only raises a
        /// serializer's lower limit and never lowers a higher one.
        /// </summary>
        private const int MaxItemsInObjectGraph = 4000000;
        /// <summary>
        /// This and MaxArrayLength are written after the switch in CreateBindingFromSdkBinding into
        /// the ReaderQuotas of whichever binding was built.
        /// </summary>
        private const int MaxStringContentLength = 2097152;
        private const int MaxArrayLength = 5242880;
        /// <summary>
        /// Set as MaxReceivedMessageSize on every binding type the switch builds.
        /// </summary>
        private const int MaxReceivedMessageSize = 41943040;
        /// <summary>
        /// Open and send timeouts go on every binding; the receive and inactivity timeouts below
        /// are set only on the WSHttp bindings.
        /// </summary>
        private const int OpenTimeoutInSeconds = 60;
        private const int SendTimeoutInSeconds = 600;
        private const int ReceiveTimeoutInSeconds = 600;
        private const int InactivityTimeoutInSeconds = 600;
        private ChannelFactory<T> proxyFactory;
        /// <summary>
        /// Volatile because CallAndRetry may swap in a new channel while other threads read this
        /// field without the lock.
        /// </summary>
        private volatile T proxy;
        /// <summary>
        /// Guards only the replacement of proxy in CallAndRetry, so that concurrent failures
        /// rebuild the channel once.
        /// </summary>
        private readonly object instanceLock = new Object();

        internal AdminConnection(ConnectionSpec connectionSpec, ServiceInstance serviceInstance, IInterServiceManager interServiceManager)
        {
            this.ConnectionSpec = connectionSpec;

            // Only timeout and endpoint-not-found failures are collected here; any other exception
            // from building or opening propagates to the caller unwrapped.
            Exception ex = null;
            try
            {
                Binding binding = AdminConnection<T>.CreateBindingFromSdkBinding(connectionSpec.SdkBinding, serviceInstance, interServiceManager);
                EndpointAddress address = new EndpointAddress(connectionSpec.Address);
                this.proxyFactory = new ChannelFactory<T>(binding, address);
                AdminConnection<T>.ConfigureChannelFactorySettings(this.proxyFactory, serviceInstance, MaxItemsInObjectGraph, System.Security.Principal.TokenImpersonationLevel.Impersonation, interServiceManager);
                // The channel is opened at once, so an unreachable server fails in this
                // constructor rather than on the first call.
                this.proxy = this.proxyFactory.CreateChannel();
                ((IClientChannel)this.proxy).Open();
            }
            catch (TimeoutException e)
            {
                ex = e;
            }
            catch (EndpointNotFoundException e)
            {
                ex = e;
            }
            if (ex != null)
            {
        
                // Forget about the entire thing. Don't try to call Close() on the crazy proxy.
                string errorMessage = string.Format(CultureInfo.InvariantCulture, "Failed to connect to WCF server with address '{0}' using binding {1}. The WCF server may be off-line or the service might not be running. Exception was {2}", connectionSpec.Address, connectionSpec.SdkBinding, ex);
                // The message carries the address, binding and the exception's text; the thrown
                // CommunicationException gets only that message.
                SharedLog.TraceErr(errorMessage);
                throw new CommunicationException(errorMessage);
            }
        }

        /// <summary>
        /// Set once by the constructor to the spec this connection was built for.
        /// </summary>
        internal ConnectionSpec ConnectionSpec { get; set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs operation on the current channel; on any exception the channel is replaced if
        /// needed and the operation is run a second time, so it may execute twice. An exception
        /// from the retry, or from reopening the channel, reaches the caller.
        /// </summary>
        public TResult CallAndRetry<TResult>(Func<T, TResult> operation, IEnumerable<MessageHeader> headersToAdd)
        {
            // Dispose is the only place that sets proxyFactory to null, so this is the disposed
            // check.
            if (this.proxyFactory == null)
            {
                throw new ObjectDisposedException("proxyFactory");
            }

            // Snapshot of the channel used for this call; comparing it later shows whether another
            // thread has already replaced it.
            T proxyToUse = this.proxy;
            try
            {
                return AdminConnection<T>.DoOperation(proxyToUse, operation, headersToAdd);
            }
            catch
            {
                lock (this.instanceLock)
                {
                    // Only the first failing caller rebuilds. Example: threads A and B both fail
                    // on channel X; A aborts X and opens Y, then B finds proxy is Y, not X, skips
                    // the rebuild and retries on Y.
                    if (ReferenceEquals(proxyToUse, this.proxy))
                    {
                        IClientChannel oldChannel = (IClientChannel)this.proxy;
                        // Abort rather than Close, since after the failure the channel may be
                        // faulted and Close would throw.
                        oldChannel.Abort();
                        oldChannel.Dispose();
                        this.proxy = this.proxyFactory.CreateChannel();
                        ((this.proxy as IClientChannel)).Open();
                    }
                }
                // Reads this.proxy after the lock, so the retry uses the replacement channel
                // rather than the failed snapshot.
                return AdminConnection<T>.DoOperation(this.proxy, operation, headersToAdd);
            }
        }

        /// <summary>
        /// Does nothing when called with false; all cleanup is of managed WCF objects on the
        /// explicit Dispose path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            if (this.proxy != null)
            {
                IClientChannel channel = (IClientChannel)this.proxy;
                // Close on a faulted channel throws, so a faulted channel is aborted directly.
                if (channel.State == CommunicationState.Faulted)
                {
                    channel.Abort();
                }
                else
                {
                    try
                    {
                        // A graceful close waits up to two seconds; if it throws or times out, the
                        // channel is aborted instead.
                        channel.Close(TimeSpan.FromSeconds(2.0));
                    }
                    catch (Exception)
                    {
                        channel.Abort();
                    }
                }
                channel.Dispose();
            }
            if (this.proxyFactory != null)
            {
                // Close() is great, but it doesn't kill things immediately. Try Close, and fall back to Abort. 
                try
                {
                    this.proxyFactory.Close();
                }
                catch
                {
                    this.proxyFactory.Abort();
                }
                ((IDisposable)this.proxyFactory).Dispose();
            }
            // A null factory is what CallAndRetry treats as disposed.
            this.proxyFactory = null;
        }

        /// <summary>
        /// The scope makes the channel's OperationContext current on this thread, so headers added
        /// here travel with the call made inside it; headers must be added before operation runs.
        /// headersToAdd is enumerated, so a null sequence throws, while an empty one adds nothing.
        /// </summary>
        private static TResult DoOperation<TResult>(T proxyToUse, Func<T, TResult> operation, IEnumerable<MessageHeader> headersToAdd)
        {
            using (new OperationContextScope((IClientChannel)proxyToUse))
            {
                foreach (MessageHeader header in headersToAdd)
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(header);
                }
                return operation(proxyToUse);
            }
        }
       
        // Some common functionality used between binding types
        private static Binding CreateBindingFromSdkBinding(SdkBinding bindingType, ServiceInstance serviceInstance, IInterServiceManager interServiceManager)
        {
            Binding binding;
            XmlDictionaryReaderQuotas readerQuotas;
            // Each case sets timeouts, records its ReaderQuotas and sets MaxReceivedMessageSize;
            // an SdkBinding value with no case throws NotSupportedException carrying the value's
            // name.
            switch (bindingType)
            {
                case SdkBinding.NetTcp:
                    
                    
                    // Transport security with a reliable session turned on.
                    NetTcpBinding netTcpBinding = new NetTcpBinding(SecurityMode.Transport, reliableSessionEnabled: true)
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = netTcpBinding.ReaderQuotas;
                    netTcpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netTcpBinding;
                    break;
                case SdkBinding.WSHttp:
                case SdkBinding.SecureWSHttp:
                    SecurityMode wsMode;
                    // Cloud-trust managers send with no WCF security; other managers use message
                    // security.
                    if (interServiceManager.IsmType == InterServiceManagerType.IsmCloudTrust)
                    {
                        wsMode = SecurityMode.None;
                    }
                    else
                    {
                        wsMode = SecurityMode.Message;
                    }

                    // SecureWSHttp overrides either choice, so a cloud-trust manager with
                    // SecureWSHttp gets Transport, not None.
                    if (bindingType == SdkBinding.SecureWSHttp)
                    {
                        wsMode = SecurityMode.Transport;
                    }

                    // No default web proxy is used and local addresses bypass proxies.
                    WSHttpBinding wsHttpBinding = new WSHttpBinding(wsMode, reliableSessionEnabled: false)
                    {
                        UseDefaultWebProxy = false,
                        BypassProxyOnLocal = true,
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds),
                        ReceiveTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: ReceiveTimeoutInSeconds),
                        ReliableSession = { InactivityTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: InactivityTimeoutInSeconds) },
                    };
                    if (FmaEnv.IsCloud && bindingType == SdkBinding.SecureWSHttp)
                    {
                    // On cloud, auth is handled at transport layer, don't need SSL binding setup.
                        wsHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                    }
                    readerQuotas = wsHttpBinding.ReaderQuotas;
                    wsHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = wsHttpBinding;
                    break;
                case SdkBinding.BasicHttp:

                    // Same cloud-trust rule as WSHttp, with no transport-security variant.
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding((interServiceManager.IsmType == InterServiceManagerType.IsmCloudTrust) ? BasicHttpSecurityMode.None : BasicHttpSecurityMode.Message)
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = basicHttpBinding.ReaderQuotas;
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = basicHttpBinding;
                    break;
                case SdkBinding.NetNamedPipe:
                    NetNamedPipeBinding netNamedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport)
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = netNamedPipeBinding.ReaderQuotas;
                    netNamedPipeBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netNamedPipeBinding;
                    break;
                case SdkBinding.WSDualHttp:
                case SdkBinding.SecureWSDualHttp:
                    // Both dual-HTTP values build the same binding; unlike WSHttp, the secure
                    // value does not switch to transport security.
                    WSDualHttpBinding wsDualHttpBinding = new WSDualHttpBinding((interServiceManager.IsmType == InterServiceManagerType.IsmCloudTrust) ? WSDualHttpSecurityMode.None : WSDualHttpSecurityMode.Message)
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = wsDualHttpBinding.ReaderQuotas;
                    wsDualHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = wsDualHttpBinding;
                    break;
                case SdkBinding.NetPeerTcp:
                    NetPeerTcpBinding netPeerTcpBinding = new NetPeerTcpBinding
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = netPeerTcpBinding.ReaderQuotas;
                    netPeerTcpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netPeerTcpBinding;
                    break;
                case SdkBinding.Msmq:
                    NetMsmqBinding netMsmqBinding = new NetMsmqBinding(NetMsmqSecurityMode.Transport)
                    {
                        OpenTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: OpenTimeoutInSeconds),
                        SendTimeout = new TimeSpan(hours: 0, minutes: 0, seconds: SendTimeoutInSeconds)
                    };
                    readerQuotas = netMsmqBinding.ReaderQuotas;
                    netMsmqBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    binding = netMsmqBinding;
                    break;
                default:
                    throw new NotSupportedException(bindingType.ToString());
            }
            // Applies to the quotas of whichever binding the chosen case captured.
            readerQuotas.MaxStringContentLength = MaxStringContentLength;
            readerQuotas.MaxArrayLength = MaxArrayLength;

            return binding;
        }

        /// <summary>
        /// Called by the constructor after the factory is built and before CreateChannel, so the
        /// credentials and behaviors set here are in place when the factory opens.
        /// </summary>
        private static void ConfigureChannelFactorySettings(ChannelFactory factory, ServiceInstance serviceInstance, int maxItemsInObjectGraph, System.Security.Principal.TokenImpersonationLevel tokenImpersonationLevel, IInterServiceManager interServiceManager)
        {
            // In case we are going to do a double hop, we should make sure the ChannelFactory will allow us to do that.
            factory.Credentials.Windows.AllowedImpersonationLevel = tokenImpersonationLevel;

            // Set max object graph on each operation that currently uses a DataContractSerializer
            foreach (OperationDescription operationDesc in factory.Endpoint.Contract.Operations)
            {
                // Operations without a DataContractSerializer behavior, such as ones using another
                // serializer, are skipped.
                DataContractSerializerOperationBehavior dataContractSerializer = operationDesc.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractSerializer == null) 
                {
                    continue;
                }
                if (dataContractSerializer.MaxItemsInObjectGraph < maxItemsInObjectGraph)
                {
                    dataContractSerializer.MaxItemsInObjectGraph = maxItemsInObjectGraph;
                }
            }

            // ContractBehaviors is keyed by type, so adding a second behavior of the same type
            // would throw; the check prevents that.
            if (!factory.Endpoint.Contract.ContractBehaviors.Contains(typeof(TraceContextContractBehaviorAttribute)))
            {
                factory.Endpoint.Contract.ContractBehaviors.Add(TraceContextContractBehaviorAttribute.Instance);
            }
            // Authentication and the localhost rerouting below apply only to cloud-trust managers.
            if (interServiceManager.IsmType == InterServiceManagerType.IsmCloudTrust)
            {
                // classic cloud inter-service call authentication
                factory.Endpoint.EndpointBehaviors.Add(new ObviNexAuthClientEndpointBehavior(interServiceManager.AuthenticationProfile as ObviNexAuthenticationProfile, new ILoggerToIFmaLog<ObviNexAuthClientEndpointBehavior>(SharedLog.Log)));

                // Whether this process runs in a container, as reported by the manager's host.
                bool serviceInContainer = interServiceManager.InterServiceManagerHost.IsRunningInContainer;
                bool isTargetServiceOnSameHost = false;
                try
                {
                    UriBuilder destination = new UriBuilder(serviceInstance.Address);
                    // Resolves both this host's address and the target's host through DNS and
                    // compares the IP lists; a DNS or URI failure is logged and leaves the flag
                    // false, which disables rerouting.
                    isTargetServiceOnSameHost = IpAddressUtil.DoesAnyIpAddressMatch(Dns.GetHostAddresses(interServiceManager.InterServiceManagerHost.HostAddress), Dns.GetHostAddresses(destination.Host));
                }
                catch (Exception ex)
                {
                    SharedLog.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: Failed to determines if target service is on the same host, encountered unexpected exception: {0}", ex);
                }

                bool targetServiceInContainer = serviceInstance.RunningInContainer();
                SharedLog.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: For '{0}', ServiceInContainer:{1}, TargetServiceInContainer:{2}, TargetServiceOnSameHost:{3}",
                    serviceInstance.Address, serviceInContainer, targetServiceInContainer, isTargetServiceOnSameHost);
                // Reroutes only when this process is outside a container, the target is inside
                // one, and both resolve to a shared IP address.
                if (!serviceInContainer && targetServiceInContainer && isTargetServiceOnSameHost)
                {
                    // Built from the factory's endpoint address, not the serviceInstance address
                    // used in the check; only the host becomes localhost, keeping scheme, port and
                    // path. With ClientViaBehavior the message is addressed to the original URI
                    // but physically sent to the localhost one.
                    UriBuilder destination = new UriBuilder(factory.Endpoint.Address.Uri);
                    destination.Host = "localhost";
                    SharedLog.TraceMsg("AdminConnection.ConfigureChannelFactorySettings: ConfigureChannelFactorySettings: Adding ClientViaBehavior to route '{0}' via '{1}'", factory.Endpoint.Address.Uri.ToString(), destination.ToString());
                    factory.Endpoint.EndpointBehaviors.Add(new ClientViaBehavior(destination.Uri));
                }
            }
        }
    }
}
