/*
 * Exception for a virtual site that is not registered; serializable, excluded from code coverage,
 * and passing its message and arguments to VirtualSiteException.
 */
#nullable disable

using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VirtualSiteNotRegisteredException : VirtualSiteException
    {
        public VirtualSiteNotRegisteredException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
