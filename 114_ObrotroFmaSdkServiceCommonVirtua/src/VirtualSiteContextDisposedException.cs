/*
 * Exception for a disposed virtual-site context; like its siblings it is serializable, excluded
 * from coverage, and forwards message and arguments to VirtualSiteException.
 */
#nullable disable

using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VirtualSiteContextDisposedException : VirtualSiteException
    {
        public VirtualSiteContextDisposedException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
