using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    /// <summary>
    ///  SdkBinding Options
    /// </summary>	
    public enum SdkBinding
    {
        /// <summary>Options to use for communicating with services</summary>
        NetTcp,
        /// <summary>
        /// The enum has no explicit values, so the numbers follow declaration order starting at
        /// NetTcp = 0. Inserting or reordering members renumbers every stored or serialized value
        /// after the change.
        /// </summary>
        WSHttp,
        SecureWSHttp,
        NetNamedPipe,
        NetPeerTcp,
        /// <summary>
        /// This suppression is only about naming and has no effect at runtime.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "msmq")]
        Msmq,
        BasicHttp,
        WSDualHttp,
        SecureWSDualHttp
    }
}
