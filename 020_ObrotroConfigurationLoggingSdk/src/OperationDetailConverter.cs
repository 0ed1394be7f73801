/*
 * Maps operation detail records between the service contract type and the Shared SDK type in both
 * directions. It offers one-record and collection forms for each direction. The collection forms
 * build a new list and treat null input as empty.
 */
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class OperationDetailConverter
    {
        /// <summary>
        /// Target uid, name and type move to Shared's TargetUid, TargetName and TargetType; Id,
        /// IsAddition, OperationDetailType and ResolvableTarget are not copied. A null argument
        /// throws, since there is no catch.
        /// </summary>
        public static Shared.OperationDetail ContractToSdkObject(OperationDetail operationDetailContract)
        {
            return new Shared.OperationDetail
            {
                AddValue = operationDetailContract.AddValue,
                RemoveValue = operationDetailContract.RemoveValue,
                EndTime = operationDetailContract.EndTime,
                IsSuccessful = operationDetailContract.IsSuccessful,
                NewValue = operationDetailContract.NewValue,
                PreviousValue = operationDetailContract.PreviousValue,
                PropertyName = operationDetailContract.PropertyName,
                StartTime = operationDetailContract.StartTime,
                TargetUid = operationDetailContract.TargetObjectUid,
                Text = operationDetailContract.Text,
                TargetName = operationDetailContract.TargetObjectName,
                TargetType = operationDetailContract.TargetObjectType
            };          
        }

        /// <summary>
        /// Converts eagerly, so the result is a finished list; a null element inside the sequence
        /// still throws.
        /// </summary>
        public static IEnumerable<Shared.OperationDetail> ContractsToSdkObjects(IEnumerable<OperationDetail> operationDetailContracts)
        {
            var returnedList = new List<Shared.OperationDetail>();
            if(operationDetailContracts != null)
            {
                foreach(var operationDetailContract in operationDetailContracts)
                {
                    returnedList.Add(ContractToSdkObject(operationDetailContract));
                }
            }
            return returnedList;
        }

        /// <summary>
        /// Only TargetUid goes back to the contract; TargetName and TargetType are not written, so
        /// a contract round trip loses them.
        /// </summary>
        public static OperationDetail SdkObjectToContract(Shared.OperationDetail operationDetailObject)
        {
            return new OperationDetail
            {
                AddValue = operationDetailObject.AddValue,
                RemoveValue = operationDetailObject.RemoveValue,
                EndTime = operationDetailObject.EndTime,
                IsSuccessful = operationDetailObject.IsSuccessful,
                NewValue = operationDetailObject.NewValue,
                PreviousValue = operationDetailObject.PreviousValue,
                PropertyName = operationDetailObject.PropertyName,
                StartTime = operationDetailObject.StartTime,
                TargetObjectUid = operationDetailObject.TargetUid,
                Text = operationDetailObject.Text
            };
        }

        /// <summary>
        /// Null array gives an empty list; order is kept.
        /// </summary>
        public static IEnumerable<OperationDetail> SdkObjectsToContracts(Shared.OperationDetail[] operationDetailObjects)
        {
            var returnedList = new List<OperationDetail>();
            if (operationDetailObjects != null)
            {
                foreach (var operationDetailObject in operationDetailObjects)
                {
                    returnedList.Add(SdkObjectToContract(operationDetailObject));
                }
            }
            return returnedList;
        }
    }
}
