// Stand-in for the CoreWCF message types this repo calls (CoreWCF is not served): a message with its
// headers and property bag, its buffered copy, the request context, the HTTP request/response and web
// socket properties, and the binding parameter collection. Written from the callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.WebSockets;

namespace CoreWCF.Channels
{
    /// <summary>A message: its SOAP headers and its properties.</summary>
    public class Message
    {
        public MessageHeaders Headers { get; } = new MessageHeaders();

        public MessageProperties Properties { get; } = new MessageProperties();

        /// <summary>A buffer whose messages carry this message's headers and properties.</summary>
        public MessageBuffer CreateBufferedCopy(int maxBufferSize) => new MessageBuffer(this);
    }

    public sealed class MessageBuffer
    {
        private readonly Message _message;

        internal MessageBuffer(Message message) => _message = message;

        public Message CreateMessage()
        {
            var copy = new Message();
            copy.Headers.Action = _message.Headers.Action;
            foreach (var header in _message.Headers)
            {
                copy.Headers.Add(header);
            }

            foreach (var property in _message.Properties)
            {
                copy.Properties.Add(property.Key, property.Value);
            }

            return copy;
        }
    }

    /// <summary>A SOAP header: name, namespace and value.</summary>
    public sealed class MessageHeader
    {
        private MessageHeader(string name, string ns, object value)
        {
            Name = name;
            Namespace = ns;
            Value = value;
        }

        public string Name { get; }

        public string Namespace { get; }

        internal object Value { get; }

        public static MessageHeader CreateHeader(string name, string ns, object value) => new MessageHeader(name, ns, value);
    }

    /// <summary>The SOAP headers of a message, in order, and its action.</summary>
    public sealed class MessageHeaders : Collection<MessageHeader>
    {
        public string Action { get; set; }

        /// <summary>The index of the header with this name and namespace, or -1.</summary>
        public int FindHeader(string name, string ns)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name && this[i].Namespace == ns)
                {
                    return i;
                }
            }

            return -1;
        }

        public T GetHeader<T>(int index) => (T)this[index].Value;
    }

    /// <summary>The request being served and its message.</summary>
    public class RequestContext
    {
        public RequestContext(Message requestMessage) => RequestMessage = requestMessage;

        public Message RequestMessage { get; }
    }

    /// <summary>The HTTP request details carried as the message property named <see cref="Name"/>.</summary>
    public sealed class HttpRequestMessageProperty
    {
        public static string Name => "httpRequest";

        public string Method { get; set; } = "POST";

        public WebHeaderCollection Headers { get; } = new WebHeaderCollection();
    }

    /// <summary>The web socket a message came over, carried as the message property "WebSocketMessageProperty".</summary>
    public sealed class WebSocketMessageProperty
    {
        public WebSocketMessageProperty(WebSocketContext webSocketContext) => WebSocketContext = webSocketContext;

        public WebSocketContext WebSocketContext { get; }
    }

    /// <summary>Named properties of a message; Add throws when the name is already present.</summary>
    public sealed class MessageProperties : Dictionary<string, object>
    {
    }

    /// <summary>The HTTP response details carried as the message property named <see cref="Name"/>.</summary>
    public sealed class HttpResponseMessageProperty
    {
        public static string Name => "httpResponse";

        public WebHeaderCollection Headers { get; } = new WebHeaderCollection();
    }

    public class BindingParameterCollection : Collection<object>
    {
    }
}
