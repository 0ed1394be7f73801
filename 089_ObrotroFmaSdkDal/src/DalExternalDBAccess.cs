/*
 * Holds DalContext read access from construction until Dispose, so construction blocks while
 * access is suspended and throws if that wait times out.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public sealed class DalExternalDBAccess : IDisposable
    {
        private readonly DalContext _dalContext;

        internal DalExternalDBAccess(DalContext dalContext)
        {
            _dalContext = dalContext;
            _dalContext.BeginDBAccess();
        }

        public void Dispose()
        {
            _dalContext.EndDBAccess();
        }
    }
}
