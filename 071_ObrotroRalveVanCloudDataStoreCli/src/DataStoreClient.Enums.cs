/*
 * Nested enums of DataStoreClient. PartnerStatus starts at Unknown = -1, so None is 0. Status runs
 * from Testing (-2) through Optin and Default (0) to Optout (1). stateOperation is include (0) or
 * exclude (1).
 */
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;
using Obrotro.Xaxd.Exceptions;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        public enum PartnerStatus
        {
            Unknown = -1,
            None,
            Partner,
            Tenant
        }

        public enum Status
        {
            Testing = -2,
            Optin = -1,
            Default = 0,
            Optout = 1,
        }

        public enum stateOperation
        {
            include = 0,
            exclude = 1
        };
    }
}
