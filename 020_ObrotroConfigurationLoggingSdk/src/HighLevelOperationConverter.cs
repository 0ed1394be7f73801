/*
 * Turns a high-level operation into the shape the shell shows. A typed contract is copied into a
 * new Shared.HighLevelOperation. A PSObject wrapper is edited in place and handed back. Any
 * failure yields null rather than an exception.
 */
using System.Management.Automation;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class HighLevelOperationConverter
    {
        /// <summary>
        /// Takes object because the input may be either the contract type or a PSObject; the result
        /// type follows the input.
        /// </summary>
        public static object ContractToSdkObject(object highLevelOperation)
        {
            try
            {
                var highLevelOperationContract = highLevelOperation as HighLevelOperation;
                if (highLevelOperationContract == null)
                {
                    // Anything that is neither a contract nor a PSObject throws here and falls to
                    // the catch; null input passes the cast but fails on Properties, so it also
                    // returns null.
                    var highLevelOperationPsObject = (PSObject)highLevelOperation;
                    var propertyCollection = highLevelOperationPsObject.Properties.Match("OperationType");
                    if (propertyCollection != null && propertyCollection.Count > 0)
                    {
                        // Re-casts the stored value so the property holds the OperationType enum.
                        propertyCollection[0].Value = (OperationType)propertyCollection[0].Value;
                    }
                    propertyCollection = highLevelOperationPsObject.Properties.Match("Parameters");
                    if (propertyCollection != null && propertyCollection.Count > 0)
                    {
                        // PowerShell callers get a Hashtable instead of the contract's Dictionary.
                        propertyCollection[0].Value = LookupConverter.DictionaryToHashtable((System.Collections.Generic.IDictionary<string, string>)propertyCollection[0].Value);
                    }

                    return highLevelOperationPsObject;
                }

                // Copies member by member; AdminLevel and LowLevelOperations are not carried over,
                // and OperationType is converted by numeric value.
                return new Shared.HighLevelOperation
                {
                    AdminMachineIP = highLevelOperationContract.AdminMachineIP,
                    EndTime = highLevelOperationContract.EndTime,
                    Id = highLevelOperationContract.Id,
                    IsSuccessful = highLevelOperationContract.IsSuccessful,
                    OperationType = (Shared.OperationType)highLevelOperationContract.OperationType,
                    Parameters = LookupConverter.DictionaryToHashtable(highLevelOperationContract.Parameters),                    
                    Source = highLevelOperationContract.Source,
                    StartTime = highLevelOperationContract.StartTime,
                    TargetTypes = highLevelOperationContract.TargetTypes,
                    Text = highLevelOperationContract.Text,
                    User = highLevelOperationContract.User,
                    MetadataMap = highLevelOperationContract.MetadataMap
                };
            }
            catch
            {
                // Swallows every exception, so callers must treat null as a failed conversion.
                return null;
            }            
        }
    }
}
