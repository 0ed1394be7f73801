/*
 * Passes a caller-supplied transaction identifier, given as text or bytes, straight to
 * IdGenerators.SetUniqueIdentifier.
 */
using Obrotro.Xaxd.DistributedTracing;

namespace Obrotro.Fma.Sdk.Utilities.Transactions
{
    public static class FmaTransactionScope
    {
        public static void SetTransactionIdentifier(string transactionIdentifier)
        {
            IdGenerators.SetUniqueIdentifier(transactionIdentifier);
        }

        /// <summary>
        /// The byte-array form hands the same array, unchanged, to the matching IdGenerators
        /// overload.
        /// </summary>
        public static void SetTransactionIdentifier(byte[] transactionIdentifier)
        {
            IdGenerators.SetUniqueIdentifier(transactionIdentifier);
        }
    }
}
