// Stand-in for the CoreWCF message types this repo calls (CoreWCF is not served): a message with its
// property bag, the HTTP response property, and the binding parameter collection. Written from the callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;

namespace CoreWCF.Channels
{
    /// <summary>A message; callers use only its properties.</summary>
    public class Message
    {
        public MessageProperties Properties { get; } = new MessageProperties();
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
