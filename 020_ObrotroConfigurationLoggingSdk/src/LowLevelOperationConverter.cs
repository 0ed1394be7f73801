/*
 * Turns a low-level operation into the shape the shell shows. A typed contract is copied into a
 * new Shared.LowLevelOperation, with its detail records converted too. A PSObject wrapper is
 * edited in place and returned. Any failure gives null.
 */
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class LowLevelOperationConverter
    {
        /// <summary>
        /// Accepts object since input may be the contract or a PSObject; the return type follows
        /// the input.
        /// </summary>
        public static object ContractToSdkObject(object lowLevelOperation)
        {
            try
            {
                var lowLevelOperationContract = lowLevelOperation as LowLevelOperation;
                if (lowLevelOperationContract == null)
                {
                    // Non-contract, non-PSObject input throws here and is caught; null input fails
                    // on Properties and also returns null.
                    var lowLevelOperationPsObject = (PSObject)lowLevelOperation;

                    var propertyCollection = lowLevelOperationPsObject.Properties.Match("OperationType");
                    if (propertyCollection != null && propertyCollection.Count > 0)
                    {
                        // Re-casts the stored value so the property holds the OperationType enum.
                        propertyCollection[0].Value = (OperationType)propertyCollection[0].Value;
                    }

                    propertyCollection = lowLevelOperationPsObject.Properties.Match("Details");
                    if (propertyCollection != null && propertyCollection.Count > 0)
                    {
                        // Replaces the contract detail array with Shared.OperationDetail objects;
                        // a null value becomes an empty array.
                        propertyCollection[0].Value = OperationDetailConverter.ContractsToSdkObjects((System.Collections.Generic.IEnumerable<OperationDetail>)propertyCollection[0].Value).ToArray();
                    }
                    propertyCollection = lowLevelOperationPsObject.Properties.Match("Parameters");
                    if (propertyCollection != null && propertyCollection.Count > 0)
                    {
                        // Parameters become a Hashtable for PowerShell callers; null becomes an
                        // empty one.
                        propertyCollection[0].Value = LookupConverter.DictionaryToHashtable((System.Collections.Generic.IDictionary<string, string>)propertyCollection[0].Value);
                    }

                    return lowLevelOperationPsObject;
                }

                // AdminLevel is not carried over; OperationType is converted by numeric value, and
                // null Details become an empty array.
                return new Shared.LowLevelOperation
                {
                    AdminMachineIP = lowLevelOperationContract.AdminMachineIP,
                    User = lowLevelOperationContract.User,
                    IsSuccessful = lowLevelOperationContract.IsSuccessful,
                    StartTime = lowLevelOperationContract.StartTime,
                    Details = OperationDetailConverter.ContractsToSdkObjects(lowLevelOperationContract.Details).ToArray(),
                    EndTime = lowLevelOperationContract.EndTime,
                    HighLevelOperationId = lowLevelOperationContract.HighLevelOperationId,
                    Id = lowLevelOperationContract.Id,
                    Source = lowLevelOperationContract.Source,
                    SourceSdk = lowLevelOperationContract.SourceSdk,
                    Text = lowLevelOperationContract.Text,
                    Parameters = LookupConverter.DictionaryToHashtable(lowLevelOperationContract.Parameters),
                    OperationType = (Shared.OperationType)lowLevelOperationContract.OperationType,
                    TargetTypes = lowLevelOperationContract.TargetTypes
                };
            }
            catch
            {
                // Hides every error behind a null result.
                return null;
            }            
        }
    }
}
