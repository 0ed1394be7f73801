namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Represents an object that can provide a <see cref="Obrotro.Fma.Sdk.Dal.ICdsTxProvider"/>
    /// </summary>
    public interface IGetTxProvider
    {
        /// <summary>
        /// Returns an instance of a class that implements the <see cref="Obrotro.Fma.Sdk.Dal.ICdsTxProvider"/> interface
        /// </summary>
        ICdsTxProvider TxProvider { get; }
    }
}
