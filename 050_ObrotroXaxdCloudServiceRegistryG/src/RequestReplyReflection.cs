#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc {

  /// <summary>Holder for reflection information generated from request_reply.proto</summary>
  public static class RequestReplyReflection {

    #region Descriptor
    /// <summary>File descriptor for request_reply.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property is the only outside route to the descriptor. Touching a static
      // member makes the runtime finish the static constructor first, so no separate
      // initialization call is needed and callers get the fully built descriptor rather than null.
      // Every read returns the same instance, because the backing field is assigned only once.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor writes this field once and nothing reassigns it afterwards. Because
    /// it is private, code outside this class can only read it through Descriptor and cannot
    /// replace it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once, and thread-safely, before the first use of
    /// any static member. The order inside matters. The bytes are decoded first. Then the three
    /// dependency Descriptor properties are read, which runs those classes' static constructors, so
    /// the imported message types are complete before this file is linked against them. If anything
    /// here throws, such as malformed base64 or a dependency mismatch, the class is left unusable.
    /// Every later access to Descriptor then throws TypeInitializationException instead of
    /// retrying.
    /// </summary>
    static RequestReplyReflection() {
      // The quoted pieces are one continuous base64 text, and string.Concat joins them back in
      // their listed order; the split only keeps source lines short. The decoded bytes are a
      // serialized protobuf FileDescriptorProto. Editing, dropping or reordering any piece changes
      // those bytes. Convert.FromBase64String then throws FormatException, or it yields bytes that
      // fail when the descriptor is parsed below. Either way the message classes lose their
      // metadata.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNyZXF1ZXN0X3JlcGx5LnByb3RvGhFlbnVtZXJhdGlvbi5wcm90bxoMbW9k",
            "ZWxzLnByb3RvGgl0YWcucHJvdG8iUAobTmV3U2VydmljZVJlZ2lzdHJ5UmVx",
            "dWVzdFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASABKAkSFAoEdGFncxgC",
            "IAMoCzIGLlRhZ1YxIj8KGU5ld1NlcnZpY2VSZWdpc3RyeVJlcGx5VjESIgoN",
            "cmVnaXN0cnlfaW5mbxgBIAEoCzILLlJlZ2lzdHJ5VjEiTgobR2V0U2Vydmlj",
            "ZVJlZ2lzdHJ5UmVxdWVzdFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASAB",
            "KAkSEgoKc2tpcF9jYWNoZRgCIAEoCCI/ChlHZXRTZXJ2aWNlUmVnaXN0cnlS",
            "ZXBseVYxEiIKDXJlZ2lzdHJ5X2luZm8YASABKAsyCy5SZWdpc3RyeVYxIlcK",
            "IUVudW1lcmF0ZVNlcnZpY2VSZWdpc3RyeVJlcXVlc3RWMRIyChNlbnVtZXJh",
            "dGlvbl9yZXF1ZXN0GAEgASgLMhUuRW51bWVyYXRpb25SZXF1ZXN0VjEiRgof",
            "RW51bWVyYXRlU2VydmljZVJlZ2lzdHJ5UmVwbHlWMRIjCg5yZWdpc3RyeV9p",
            "bmZvcxgBIAMoCzILLlJlZ2lzdHJ5VjEiPQoeRGVsZXRlU2VydmljZVJlZ2lz",
            "dHJ5UmVxdWVzdFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASABKAkiNAoc",
            "RGVsZXRlU2VydmljZVJlZ2lzdHJ5UmVwbHlWMRIUCgxhY2tub3dsZWRnZWQY",
            "ASABKAgiZAoiVXBkYXRlU2VydmljZVJlZ2lzdHJ5VGFnc1JlcXVlc3RWMRIb",
            "ChNzZXJ2aWNlX3JlZ2lzdHJ5X2lkGAEgASgJEiEKBHRhZ3MYAiADKAsyEy5U",
            "YWdXaXRoT3BlcmF0aW9uVjEiRgogVXBkYXRlU2VydmljZVJlZ2lzdHJ5VGFn",
            "c1JlcGx5VjESIgoNcmVnaXN0cnlfaW5mbxgBIAEoCzILLlJlZ2lzdHJ5VjEi",
            "TwojUXVlcnlTZXJ2aWNlUmVnaXN0cnlCeVRhZ3NSZXF1ZXN0VjESFAoEdGFn",
            "cxgBIAMoCzIGLlRhZ1YxEhIKCnNraXBfY2FjaGUYAiABKAgiSAohUXVlcnlT",
            "ZXJ2aWNlUmVnaXN0cnlCeVRhZ3NSZXBseVYxEiMKDnJlZ2lzdHJ5X2luZm9z",
            "GAEgAygLMgsuUmVnaXN0cnlWMSKtAQogUmVnaXN0ZXJTZXJ2aWNlSW5zdGFu",
            "Y2VSZXF1ZXN0VjESGwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRITCgtp",
            "bnN0YW5jZV9pZBgCIAEoCRImCg1pbnN0YW5jZV9pbmZvGAMgASgLMg8uSW5z",
            "dGFuY2VDb3JlVjESCwoDdHRsGAQgASgJEiIKGmNyZWF0ZV9yZWdpc3RyeV9p",
            "Zl9taXNzaW5nGAUgASgIIkQKHlJlZ2lzdGVyU2VydmljZUluc3RhbmNlUmVw",
            "bHlWMRIiCg1pbnN0YW5jZV9pbmZvGAEgASgLMgsuSW5zdGFuY2VWMSJiCiFS",
            "ZWdpc3RlclNlcnZpY2VJbnN0YW5jZXNSZXF1ZXN0VjESPQoJaW5zdGFuY2Vz",
            "GAEgAygLMiouUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2VzUmVxdWVzdEludGVy",
            "bmFsVjEitgEKKVJlZ2lzdGVyU2VydmljZUluc3RhbmNlc1JlcXVlc3RJbnRl",
            "cm5hbFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASABKAkSEwoLaW5zdGFu",
            "Y2VfaWQYAiABKAkSJgoNaW5zdGFuY2VfaW5mbxgDIAEoCzIPLkluc3RhbmNl",
            "Q29yZVYxEgsKA3R0bBgEIAEoCRIiChpjcmVhdGVfcmVnaXN0cnlfaWZfbWlz",
            "c2luZxgFIAEoCCKsAQonUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2VzUmVwbHlJ",
            "bnRlcm5hbFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASABKAkSEwoLaW5z",
            "dGFuY2VfaWQYAiABKAkSIgoNaW5zdGFuY2VfaW5mbxgDIAEoCzILLkluc3Rh",
            "bmNlVjESFAoMYWNrbm93bGVkZ2VkGAQgASgIEhUKDWVycm9yX21lc3NhZ2UY",
            "BSABKAkiXAofUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2VzUmVwbHlWMRI5Cgdy",
            "ZXN1bHRzGAEgAygLMiguUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2VzUmVwbHlJ",
            "bnRlcm5hbFYxIlYKIkRlUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2VSZXF1ZXN0",
            "VjESGwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRITCgtpbnN0YW5jZV9p",
            "ZBgCIAEoCSJNCiBEZVJlZ2lzdGVyU2VydmljZUluc3RhbmNlUmVwbHlWMRIU",
            "CgxhY2tub3dsZWRnZWQYASABKAgSEwoLaW5zdGFuY2VfaWQYAiABKAkiYwob",
            "R2V0U2VydmljZUluc3RhbmNlUmVxdWVzdFYxEhsKE3NlcnZpY2VfcmVnaXN0",
            "cnlfaWQYASABKAkSEwoLaW5zdGFuY2VfaWQYAiABKAkSEgoKc2tpcF9jYWNo",
            "ZRgDIAEoCCI/ChlHZXRTZXJ2aWNlSW5zdGFuY2VSZXBseVYxEiIKDWluc3Rh",
            "bmNlX2luZm8YASABKAsyCy5JbnN0YW5jZVYxInQKIUVudW1lcmF0ZVNlcnZp",
            "Y2VJbnN0YW5jZVJlcXVlc3RWMRIbChNzZXJ2aWNlX3JlZ2lzdHJ5X2lkGAEg",
            "ASgJEjIKE2VudW1lcmF0aW9uX3JlcXVlc3QYAiABKAsyFS5FbnVtZXJhdGlv",
            "blJlcXVlc3RWMSJGCh9FbnVtZXJhdGVTZXJ2aWNlSW5zdGFuY2VSZXBseVYx",
            "EiMKDmluc3RhbmNlX2luZm9zGAEgAygLMgsuSW5zdGFuY2VWMSJZCiVTZW5k",
            "U2VydmljZUluc3RhbmNlSGVhcnRiZWF0UmVxdWVzdFYxEhsKE3NlcnZpY2Vf",
            "cmVnaXN0cnlfaWQYASABKAkSEwoLaW5zdGFuY2VfaWQYAiABKAkiOwojU2Vu",
            "ZFNlcnZpY2VJbnN0YW5jZUhlYXJ0YmVhdFJlcGx5VjESFAoMYWNrbm93bGVk",
            "Z2VkGAEgASgIImIKLlNlbmRTZXJ2aWNlSW5zdGFuY2VIZWFydGJlYXRzUmVx",
            "dWVzdEludGVybmFsVjESGwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRIT",
            "CgtpbnN0YW5jZV9pZBgCIAEoCSJtCiZTZW5kU2VydmljZUluc3RhbmNlSGVh",
            "cnRiZWF0c1JlcXVlc3RWMRJDCgpoZWFydGJlYXRzGAEgAygLMi8uU2VuZFNl",
            "cnZpY2VJbnN0YW5jZUhlYXJ0YmVhdHNSZXF1ZXN0SW50ZXJuYWxWMSKNAQos",
            "U2VuZFNlcnZpY2VJbnN0YW5jZUhlYXJ0YmVhdHNSZXBseUludGVybmFsVjES",
            "GwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRITCgtpbnN0YW5jZV9pZBgC",
            "IAEoCRIUCgxhY2tub3dsZWRnZWQYAyABKAgSFQoNZXJyb3JfbWVzc2FnZRgE",
            "IAEoCSJmCiRTZW5kU2VydmljZUluc3RhbmNlSGVhcnRiZWF0c1JlcGx5VjES",
            "PgoHcmVzdWx0cxgBIAMoCzItLlNlbmRTZXJ2aWNlSW5zdGFuY2VIZWFydGJl",
            "YXRzUmVwbHlJbnRlcm5hbFYxInkKJFVwZGF0ZVNlcnZpY2VJbnN0YW5jZVN0",
            "YXR1c1JlcXVlc3RWMRIbChNzZXJ2aWNlX3JlZ2lzdHJ5X2lkGAEgASgJEhMK",
            "C2luc3RhbmNlX2lkGAIgASgJEh8KBnN0YXR1cxgDIAEoDjIPLkluc3RhbmNl",
            "U3RhdHVzIkgKIlVwZGF0ZVNlcnZpY2VJbnN0YW5jZVN0YXR1c1JlcGx5VjES",
            "IgoNaW5zdGFuY2VfaW5mbxgBIAEoCzILLkluc3RhbmNlVjEikQEKJ1VwZGF0",
            "ZVNlcnZpY2VJbnN0YW5jZUVuZHBvaW50c1JlcXVlc3RWMRIbChNzZXJ2aWNl",
            "X3JlZ2lzdHJ5X2lkGAEgASgJEhMKC2luc3RhbmNlX2lkGAIgASgJEjQKDmVu",
            "ZHBvaW50X2luZm9zGAMgAygLMhwuRW5kcG9pbnRJbmZvV2l0aE9wZXJhdGlv",
            "blYxIksKJVVwZGF0ZVNlcnZpY2VJbnN0YW5jZUVuZHBvaW50c1JlcGx5VjES",
            "IgoNaW5zdGFuY2VfaW5mbxgBIAEoCzILLkluc3RhbmNlVjEieQoiVXBkYXRl",
            "U2VydmljZUluc3RhbmNlVGFnc1JlcXVlc3RWMRIbChNzZXJ2aWNlX3JlZ2lz",
            "dHJ5X2lkGAEgASgJEhMKC2luc3RhbmNlX2lkGAIgASgJEiEKBHRhZ3MYAyAD",
            "KAsyEy5UYWdXaXRoT3BlcmF0aW9uVjEiRgogVXBkYXRlU2VydmljZUluc3Rh",
            "bmNlVGFnc1JlcGx5VjESIgoNaW5zdGFuY2VfaW5mbxgBIAEoCzILLkluc3Rh",
            "bmNlVjEilQEKK0VudW1lcmF0ZVNlcnZpY2VJbnN0YW5jZUJ5RW5kcG9pbnRS",
            "ZXF1ZXN0VjESGwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRIVCg1lbmRw",
            "b2ludF9uYW1lGAIgASgJEjIKE2VudW1lcmF0aW9uX3JlcXVlc3QYAyABKAsy",
            "FS5FbnVtZXJhdGlvblJlcXVlc3RWMSJQCilFbnVtZXJhdGVTZXJ2aWNlSW5z",
            "dGFuY2VCeUVuZHBvaW50UmVwbHlWMRIjCg5pbnN0YW5jZV9pbmZvcxgBIAMo",
            "CzILLkluc3RhbmNlVjEibAojUXVlcnlTZXJ2aWNlSW5zdGFuY2VCeVRhZ3NS",
            "ZXF1ZXN0VjESGwoTc2VydmljZV9yZWdpc3RyeV9pZBgBIAEoCRIUCgR0YWdz",
            "GAIgAygLMgYuVGFnVjESEgoKc2tpcF9jYWNoZRgDIAEoCCJICiFRdWVyeVNl",
            "cnZpY2VJbnN0YW5jZUJ5VGFnc1JlcGx5VjESIwoOaW5zdGFuY2VfaW5mb3MY",
            "ASADKAsyCy5JbnN0YW5jZVYxInEKJ1F1ZXJ5U2VydmljZUluc3RhbmNlQnlF",
            "bmRwb2ludFJlcXVlc3RWMRIbChNzZXJ2aWNlX3JlZ2lzdHJ5X2lkGAEgASgJ",
            "EhUKDWVuZHBvaW50X25hbWUYAiABKAkSEgoKc2tpcF9jYWNoZRgDIAEoCCJM",
            "CiVRdWVyeVNlcnZpY2VJbnN0YW5jZUJ5RW5kcG9pbnRSZXBseVYxEiMKDmlu",
            "c3RhbmNlX2luZm9zGAEgAygLMgsuSW5zdGFuY2VWMSJ6CjBRdWVyeVNlcnZp",
            "Y2VJbnN0YW5jZXNCeUVuZHBvaW50UmVxdWVzdEludGVybmFsVjESGwoTc2Vy",
            "dmljZV9yZWdpc3RyeV9pZBgBIAEoCRIVCg1lbmRwb2ludF9uYW1lGAIgASgJ",
            "EhIKCnNraXBfY2FjaGUYAyABKAgibgooUXVlcnlTZXJ2aWNlSW5zdGFuY2Vz",
            "QnlFbmRwb2ludFJlcXVlc3RWMRJCCgdxdWVyaWVzGAEgAygLMjEuUXVlcnlT",
            "ZXJ2aWNlSW5zdGFuY2VzQnlFbmRwb2ludFJlcXVlc3RJbnRlcm5hbFYxIrAB",
            "Ci5RdWVyeVNlcnZpY2VJbnN0YW5jZXNCeUVuZHBvaW50UmVwbHlJbnRlcm5h",
            "bFYxEhsKE3NlcnZpY2VfcmVnaXN0cnlfaWQYASABKAkSFQoNZW5kcG9pbnRf",
            "bmFtZRgCIAEoCRIVCg1lcnJvcl9tZXNzYWdlGAMgASgJEg4KBmZhaWxlZBgE",
            "IAEoCBIjCg5pbnN0YW5jZV9pbmZvcxgFIAMoCzILLkluc3RhbmNlVjEiagom",
            "UXVlcnlTZXJ2aWNlSW5zdGFuY2VzQnlFbmRwb2ludFJlcGx5VjESQAoHcmVz",
            "dWx0cxgBIAMoCzIvLlF1ZXJ5U2VydmljZUluc3RhbmNlc0J5RW5kcG9pbnRS",
            "ZXBseUludGVybmFsVjFCKaoCJkNpdHJpeC5YYXhkLkNsb3VkLlNlcnZpY2VS",
            "ZWdpc3RyeS5HcnBjYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes, checks the dependency array against the imports
      // recorded in them, and links message and field types across files. The dependencies must
      // match those imports in the same order, or the library rejects the call. The outer type
      // info passes null for top-level enums and extensions, so none are declared at file level.
      // Each inner entry pairs by position with a message in the descriptor. Its property names
      // pair by position with that message's fields. For example, RegisterServiceInstanceRequestV1
      // lists five names for five fields, so adding or reordering a field without updating this
      // list misaligns the accessors. Every entry's trailing four nulls mean it has no oneofs,
      // nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Obrotro.Xaxd.Grpc.Common.EnumerationReflection.Descriptor, global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.ModelsReflection.Descriptor, global::Obrotro.Xaxd.Grpc.Common.TagReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.NewServiceRegistryRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.NewServiceRegistryRequestV1.Parser, new[]{ "ServiceRegistryId", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.NewServiceRegistryReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.NewServiceRegistryReplyV1.Parser, new[]{ "RegistryInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceRegistryRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceRegistryRequestV1.Parser, new[]{ "ServiceRegistryId", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceRegistryReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceRegistryReplyV1.Parser, new[]{ "RegistryInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceRegistryRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceRegistryRequestV1.Parser, new[]{ "EnumerationRequest" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceRegistryReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceRegistryReplyV1.Parser, new[]{ "RegistryInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeleteServiceRegistryRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeleteServiceRegistryRequestV1.Parser, new[]{ "ServiceRegistryId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeleteServiceRegistryReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeleteServiceRegistryReplyV1.Parser, new[]{ "Acknowledged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceRegistryTagsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceRegistryTagsRequestV1.Parser, new[]{ "ServiceRegistryId", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceRegistryTagsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceRegistryTagsReplyV1.Parser, new[]{ "RegistryInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceRegistryByTagsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceRegistryByTagsRequestV1.Parser, new[]{ "Tags", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceRegistryByTagsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceRegistryByTagsReplyV1.Parser, new[]{ "RegistryInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstanceRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstanceRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "InstanceInfo", "Ttl", "CreateRegistryIfMissing" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstanceReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstanceReplyV1.Parser, new[]{ "InstanceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesRequestV1.Parser, new[]{ "Instances" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesRequestInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesRequestInternalV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "InstanceInfo", "Ttl", "CreateRegistryIfMissing" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesReplyInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesReplyInternalV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "InstanceInfo", "Acknowledged", "ErrorMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RegisterServiceInstancesReplyV1.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeRegisterServiceInstanceRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeRegisterServiceInstanceRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeRegisterServiceInstanceReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.DeRegisterServiceInstanceReplyV1.Parser, new[]{ "Acknowledged", "InstanceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceInstanceRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceInstanceRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceInstanceReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.GetServiceInstanceReplyV1.Parser, new[]{ "InstanceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceRequestV1.Parser, new[]{ "ServiceRegistryId", "EnumerationRequest" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceReplyV1.Parser, new[]{ "InstanceInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatReplyV1.Parser, new[]{ "Acknowledged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsRequestInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsRequestInternalV1.Parser, new[]{ "ServiceRegistryId", "InstanceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsRequestV1.Parser, new[]{ "Heartbeats" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsReplyInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsReplyInternalV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "Acknowledged", "ErrorMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.SendServiceInstanceHeartbeatsReplyV1.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceStatusRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceStatusRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceStatusReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceStatusReplyV1.Parser, new[]{ "InstanceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceEndpointsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceEndpointsRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "EndpointInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceEndpointsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceEndpointsReplyV1.Parser, new[]{ "InstanceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceTagsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceTagsRequestV1.Parser, new[]{ "ServiceRegistryId", "InstanceId", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceTagsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.UpdateServiceInstanceTagsReplyV1.Parser, new[]{ "InstanceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceByEndpointRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceByEndpointRequestV1.Parser, new[]{ "ServiceRegistryId", "EndpointName", "EnumerationRequest" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceByEndpointReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.EnumerateServiceInstanceByEndpointReplyV1.Parser, new[]{ "InstanceInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByTagsRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByTagsRequestV1.Parser, new[]{ "ServiceRegistryId", "Tags", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByTagsReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByTagsReplyV1.Parser, new[]{ "InstanceInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByEndpointRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByEndpointRequestV1.Parser, new[]{ "ServiceRegistryId", "EndpointName", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstanceByEndpointReplyV1.Parser, new[]{ "InstanceInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointRequestInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointRequestInternalV1.Parser, new[]{ "ServiceRegistryId", "EndpointName", "SkipCache" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointRequestV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointRequestV1.Parser, new[]{ "Queries" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointReplyInternalV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointReplyInternalV1.Parser, new[]{ "ServiceRegistryId", "EndpointName", "ErrorMessage", "Failed", "InstanceInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointReplyV1), global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.QueryServiceInstancesByEndpointReplyV1.Parser, new[]{ "Results" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
