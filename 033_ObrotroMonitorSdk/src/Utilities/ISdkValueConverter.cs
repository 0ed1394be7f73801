using System.Management.Automation;


namespace Obrotro.Monitor.Sdk.Utilities
{
    /// <summary>
    /// Defines an interface that may be used by any classes that perform conversion between SDK and WCF data-contracts for enums
    /// </summary>
    public interface ISdkValueConverter
    {
        /// <summary>
        /// Converts a value _from_ the form it takes in WCF r equest _to_ the form it takes in SDK objects
        /// </summary>
        /// <param name="poshValue">WCF client-side object</param>
        /// <returns>Converted value</returns>
        object ConvertToSdkValue(object poshValue);
    }
}
