using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>
    /// States of a service instance, with the wire names of 050's gRPC enum of the same name.
    /// </summary>
    public enum InstanceStatus
    {
        [EnumMember(Value = "INSTANCE_STATUS_UNKNOWN")] Unknown = 0,
        [EnumMember(Value = "INSTANCE_STATUS_UP")] Up = 1,
        [EnumMember(Value = "INSTANCE_STATUS_DOWN")] Down = 2,
        [EnumMember(Value = "INSTANCE_STATUS_OUT_OF_SERVICE")] OutOfService = 3,
        [EnumMember(Value = "INSTANCE_STATUS_DEGRADED")] Degraded = 4,
    }
}
