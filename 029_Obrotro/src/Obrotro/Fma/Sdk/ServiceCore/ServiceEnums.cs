/*
 * Defines script kinds and service states. ScriptTypes uses powers of two, and Database and
 * FullDatabase share the value 1.
 */
using System.ComponentModel;

namespace Obrotro.Fma.Sdk.ServiceCore
{
    [Description("thumbprint=jNlJpNW+hE6og4eI5F+HSuRQevzWZDZKrIoAC1FUTpA=")]
    public enum ScriptTypes
    {
        Database = 1,
        /// <summary>
        /// Because it shares a value with Database, formatting 1 may print either name.
        /// </summary>
        FullDatabase = 1,
        Instance = 2,
        Login = 4,
        Evict = 8       
    }

    [Description("thumbprint=Pt7aZ6MtsXD1tuQs2Vny1xY77QWYPhO8YV6py42h7Ag=")]
    public enum ServiceState
    {
        Failed = -1,
        Off = 0,
        On = 1,
        Active = 2
    }
}
