/*
 * Picks the ICdsTxProvider for a DAL connection by the runtime type name of its DbProviderFactory:
 * both SqlClient factory names map to SqlTxProvider, and any other factory raises
 * DalUnsupportedProviderException.
 */
using System;
using System.Data.Common;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Dal
{
    public static class CdsTxProviderFactory
    {
        public static ICdsTxProvider Create(DalContext dalContext, DalConnection dalConnection, string spNamePrefix, IFmaLog log = null)
        {
            if (dalContext == null)
            {
                throw new ArgumentNullException(nameof(dalContext));
            }
            if (dalConnection == null)
            {
                throw new ArgumentNullException(nameof(dalConnection));
            }

            ICdsTxProvider cdsTxProvider;
            // Matching is by exact full type name, so a factory subclass falls through to the
            // exception; Provider cannot be null because DalConnection's constructor rejects it.
            string dbProviderName = dalConnection.Provider.GetType().ToString();
            switch (dbProviderName)
            {
                case "System.Data.SqlClient.SqlClientFactory":
                case "Microsoft.Data.SqlClient.SqlClientFactory":
                    cdsTxProvider = new SqlTxProvider(dalContext, dalConnection, spNamePrefix, log);
                    break;
                default:
                    throw new DalUnsupportedProviderException(dbProviderName);
            }

            return cdsTxProvider;
        }
    }
}
