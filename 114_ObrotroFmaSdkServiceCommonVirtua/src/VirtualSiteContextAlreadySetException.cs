/*
 * Exception for a virtual-site context that is already set; it forwards its message format string
 * and arguments unchanged to VirtualSiteException.
 */
#nullable disable

using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VirtualSiteContextAlreadySetException : VirtualSiteException
    {
        public VirtualSiteContextAlreadySetException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
