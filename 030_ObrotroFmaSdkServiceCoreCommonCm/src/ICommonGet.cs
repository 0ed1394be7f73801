/*
 * Exposes a generic read operation over a service contract: the caller names an operation,
 * supplies arguments and variables, picks properties, and pages with skip and maximumResultCount.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
public interface ICommonGet
{
    /// <summary>
    /// The records come back as an out array; the total count is filled when
    /// returnTotalAvailableResultCount is set.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction = "http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
    ReturnRecord CommonGet(string operationName, IDictionary<string, object> arguments, IDictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, out int totalAvailableResultCount, out object[] records);
}
