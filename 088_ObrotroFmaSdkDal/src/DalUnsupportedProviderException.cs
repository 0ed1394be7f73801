/*
 * Signals an unsupported provider; the internal constructor limits creation to this assembly.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalUnsupportedProviderException : DalException
    {
        internal DalUnsupportedProviderException(String message)
            : base(message)
        {
        }
    }
}
