/*
 * Exception for a changed virtual-site context; the constructor hands its message and params
 * arguments directly to the VirtualSiteException base constructor.
 */
#nullable disable

using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VirtualSiteContextChangedException : VirtualSiteException
    {
        public VirtualSiteContextChangedException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
