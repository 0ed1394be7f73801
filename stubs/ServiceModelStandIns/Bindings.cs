// Stand-in for the .NET Framework WCF bindings that the .NET 10 WCF client does not have
// (WSDualHttpBinding, NetMsmqBinding, NetNamedPipeBinding, NetPeerTcpBinding and their security
// modes). Only the members the callers use exist. The bindings can be built and configured, but
// the .NET client has no duplex-HTTP, MSMQ, named-pipe or peer transport, so creating a channel
// over one of them throws PlatformNotSupportedException, as on any other non-Framework runtime.
using System.ServiceModel.Channels;
using System.Xml;

namespace System.ServiceModel
{
    /// <summary>Security modes of <see cref="WSDualHttpBinding"/>.</summary>
    public enum WSDualHttpSecurityMode
    {
        None,
        Message,
    }

    /// <summary>Security modes of <see cref="NetNamedPipeBinding"/>.</summary>
    public enum NetNamedPipeSecurityMode
    {
        Transport,
    }

    /// <summary>Security modes of <see cref="NetMsmqBinding"/>.</summary>
    public enum NetMsmqSecurityMode
    {
        Transport,
    }

    /// <summary>Common part of the stand-in bindings: quotas, message size and the missing transport.</summary>
    public abstract class UnsupportedTransportBinding : Binding
    {
        private readonly string scheme;

        protected UnsupportedTransportBinding(string scheme)
        {
            this.scheme = scheme;
        }

        public XmlDictionaryReaderQuotas ReaderQuotas { get; } = new XmlDictionaryReaderQuotas();

        public long MaxReceivedMessageSize { get; set; } = 65536;

        public override string Scheme => this.scheme;

        public override BindingElementCollection CreateBindingElements()
        {
            throw new PlatformNotSupportedException($"{this.GetType().Name} ({this.scheme}) has no transport in the .NET WCF client.");
        }
    }

    /// <summary>Duplex SOAP over HTTP.</summary>
    public class WSDualHttpBinding : UnsupportedTransportBinding
    {
        public WSDualHttpBinding(WSDualHttpSecurityMode securityMode)
            : base("http")
        {
        }
    }

    /// <summary>Named pipes on the local machine.</summary>
    public class NetNamedPipeBinding : UnsupportedTransportBinding
    {
        public NetNamedPipeBinding(NetNamedPipeSecurityMode securityMode)
            : base("net.pipe")
        {
        }
    }

    /// <summary>Queued messages over MSMQ.</summary>
    public class NetMsmqBinding : UnsupportedTransportBinding
    {
        public NetMsmqBinding(NetMsmqSecurityMode securityMode)
            : base("net.msmq")
        {
        }
    }

    /// <summary>Peer-to-peer TCP mesh.</summary>
    public class NetPeerTcpBinding : UnsupportedTransportBinding
    {
        public NetPeerTcpBinding()
            : base("net.p2p")
        {
        }
    }
}
