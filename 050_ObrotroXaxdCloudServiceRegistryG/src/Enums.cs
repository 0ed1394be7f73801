#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc {

  #region Enums
  /// <summary>
  /// Indicates the endpoint operation (Upsert will insert/update)
  /// </summary>
  public enum EndpointOperation {
    /// <summary>
    /// Zero is the proto3 default, so a message that never sets the operation reads back as unknown
    /// rather than as an insert or remove. The wire names in OriginalName are what JSON mapping and
    /// reflection match on.
    /// </summary>
    [pbr::OriginalName("INSTANCE_ENDPOINT_OP_UNKNOWN")] InstanceEndpointOpUnknown = 0,
    /// <summary>
    /// Numbers, not C# names, go on the wire, so renaming a member is harmless but renumbering
    /// breaks peers that still send the old values.
    /// </summary>
    [pbr::OriginalName("INSTANCE_ENDPOINT_OP_UPSERT")] InstanceEndpointOpUpsert = 1,
    [pbr::OriginalName("INSTANCE_ENDPOINT_OP_REMOVE")] InstanceEndpointOpRemove = 2,
  }

  /// <summary>
  /// Indicates the instance state
  /// </summary>
  public enum InstanceStatus {
    /// <summary>
    /// Unknown state
    /// </summary>
    [pbr::OriginalName("INSTANCE_STATUS_UNKNOWN")] Unknown = 0,
    /// <summary>
    /// Available, ready to take traffic
    /// </summary>
    [pbr::OriginalName("INSTANCE_STATUS_UP")] Up = 1,
    /// <summary>
    /// Unavailable, not able to take traffic
    /// </summary>
    [pbr::OriginalName("INSTANCE_STATUS_DOWN")] Down = 2,
    /// <summary>
    /// Intentionally unavailable for service
    /// </summary>
    [pbr::OriginalName("INSTANCE_STATUS_OUT_OF_SERVICE")] OutOfService = 3,
    /// <summary>
    /// Running but with degraded performance
    /// </summary>
    [pbr::OriginalName("INSTANCE_STATUS_DEGRADED")] Degraded = 4,
  }

  #endregion

}

#endregion Designer generated code
