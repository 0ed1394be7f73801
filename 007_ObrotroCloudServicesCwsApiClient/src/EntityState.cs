/*
 * Lifecycle states: three in-progress states, three matching failure states, then Ready, Deleted
 * and Unknown, plus Undefined at Int32.MaxValue.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public enum EntityState
    {
        Creating = 0,
        Deleting = 1,
        Updating = 2,
        FailedCreate = 3,
        FailedDelete = 4,
        FailedUpdate = 5,
        Ready = 6,
        Deleted = 7,
        Unknown = 8,
        Undefined = Int32.MaxValue
    }
}
