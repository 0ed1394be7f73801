/*
 * Exception for a virtual-site context that has not been set; message text and format arguments go
 * straight to the VirtualSiteException base constructor.
 */
#nullable disable

using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VirtualSiteContextNotSetException : VirtualSiteException
    {
        public VirtualSiteContextNotSetException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
