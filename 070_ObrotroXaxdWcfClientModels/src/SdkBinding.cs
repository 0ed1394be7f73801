namespace Obrotro.Xaxd.Wcf.Client.Models;

/// <summary>
/// The public binding-types
/// </summary>
public enum SdkBinding
{
    /// <summary>
    /// A binding-type
    /// </summary>
    NetTcp,
    /// <summary>
    /// A binding-type
    /// </summary>
    WSHttp,
    /// <summary>
    /// A binding-type
    /// </summary>
    SecureWSHttp,
    /// <summary>
    /// A binding-type
    /// </summary>
    NetNamedPipe,
    /// <summary>
    /// A binding-type
    /// </summary>
    NetPeerTcp,
    /// <summary>
    /// A binding-type
    /// </summary>
    Msmq,
    /// <summary>
    /// A binding-type
    /// </summary>
    BasicHttp,
    /// <summary>
    /// A binding-type
    /// </summary>
    NetHttp,
    /// <summary>
    /// A binding-type
    /// </summary>
    BasicHttps,
    /// <summary>
    /// A binding-type
    /// </summary>
    NetHttps,
    /// <summary>
    /// A binding-type
    /// </summary>
    WSDualHttp,
    /// <summary>
    /// A binding-type
    /// </summary>
    SecureWSDualHttp,
    /// <summary>
    /// Plain SOAP over HTTP, anonymous (the snap-ins' default binding)
    /// </summary>
    NfSoapHttpAnonymousPolicy,
    /// <summary>
    /// SOAP over HTTP with the caller's Windows credentials on the transport, no message security
    /// </summary>
    HttpAuthenticatedAdmin,
}
