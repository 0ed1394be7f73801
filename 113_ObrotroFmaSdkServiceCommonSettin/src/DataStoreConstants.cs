/*
 * Declares string constants for data store configuration: a registry key path under SOFTWARE, two
 * value names under it, and an uppercase settings name.
 */
using System.Security;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public static class DataStoreConstants
    {
        public const string ConfigKey = "SOFTWARE\\Obrotro\\Config";
        public const string DatastoreUriValue = "DatastoreUri";
        public const string DatastoreControlPlaneId = "DatastoreControlPlaneId";
        public const string DataStoreSettingsEnv = "DATA_STORE_SETTINGS";
    }
}
