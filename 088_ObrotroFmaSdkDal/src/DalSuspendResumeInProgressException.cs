/*
 * Signals a suspend or resume already under way; only this assembly can construct it.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalSuspendResumeInProgressException : DalException
    {
        internal DalSuspendResumeInProgressException(String message)
            :base(message)
        {
        }
    }
}
