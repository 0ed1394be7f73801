/*
 * Exception for a virtual site already registered; passes its format message and arguments to
 * VirtualSiteException.
 */
#nullable disable

using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    [Serializable]
    public class VirtualSiteAlreadyRegisteredException : VirtualSiteException
    {
        public VirtualSiteAlreadyRegisteredException(string msg, params object[] args)
            : base(msg, args)
        { }
    }
}
