/*
 * Kinds of entity a RetryOperationModel can name: Subscription or Workspace, plus Unknown and
 * Undefined.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public enum EntityType
    {
        Subscription = 0,
        Workspace = 1,
        Unknown = 2,
        Undefined = Int32.MaxValue
    }
}
