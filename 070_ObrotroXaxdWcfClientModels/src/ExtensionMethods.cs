using System;

namespace Obrotro.Xaxd.Wcf.Client.Models;

/// <summary>
/// Collection of useful extension methods
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// Return an Address string for the binding-type
    /// </summary>
    /// <param name="bindingType"></param>
    /// <returns>Address-prefix, for example: https</returns>
    /// <exception cref="ArgumentException"></exception>
    public static string WcfTypeToAddressStart(this SdkBinding bindingType)
    {
        // Several bindings share a scheme, so the result cannot be mapped back to a single
        // binding. Any value without an arm, such as integers cast to SdkBinding, throws
        // ArgumentException.
        return bindingType switch
        {
            SdkBinding.NetTcp => "net.tcp",
            SdkBinding.WSHttp => "http",
            SdkBinding.BasicHttp => "http",
            SdkBinding.NetHttp => "http",
            SdkBinding.NfSoapHttpAnonymousPolicy => "http",
            SdkBinding.HttpAuthenticatedAdmin => "http",
            SdkBinding.WSDualHttp => "http",
            SdkBinding.BasicHttps => "https",
            SdkBinding.NetHttps => "https",
            SdkBinding.SecureWSHttp => "https",
            SdkBinding.SecureWSDualHttp => "https",
            SdkBinding.NetNamedPipe => "net.pipe",
            SdkBinding.NetPeerTcp => "net.p2p",
            SdkBinding.Msmq => "net.msmq",
            _ => throw new ArgumentException("WCF binding type not supported"),
        };
    }
}
