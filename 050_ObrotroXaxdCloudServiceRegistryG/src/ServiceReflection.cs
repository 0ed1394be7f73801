#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc {

  /// <summary>Holder for reflection information generated from service.proto</summary>
  public static class ServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // There is no null check because the static constructor has finished before this getter can
      // run. If construction threw, the access fails with a TypeInitializationException instead of
      // returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, inside the static constructor, and never written again. Although not
    /// marked readonly, it behaves as an immutable singleton for the lifetime of the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per process, before the first access to any member, and
    /// guarantees that only one thread executes it. Any exception here becomes a
    /// TypeInitializationException that is rethrown on every later access, so the type stays
    /// unusable for the rest of the process.
    /// </summary>
    static ServiceReflection() {
      // The chunks are joined before decoding, so the points where the literal is split do not
      // matter. Only the full concatenated text has to be valid base64. The decoded bytes are a
      // serialized FileDescriptorProto, and editing any chunk by hand will break decoding or
      // descriptor validation.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg1zZXJ2aWNlLnByb3RvGhxnb29nbGUvYXBpL2Fubm90YXRpb25zLnByb3RvGhNyZXF1",
            "ZXN0X3JlcGx5LnByb3RvMswbChFTZXJ2aWNlUmVnaXN0cnlWMRJ8ChJOZXdTZXJ2aWNl",
            "UmVnaXN0cnkSHC5OZXdTZXJ2aWNlUmVnaXN0cnlSZXF1ZXN0VjEaGi5OZXdTZXJ2aWNl",
            "UmVnaXN0cnlSZXBseVYxIiyC0+STAiYiIS9hcGkvc2VydmljZV9yZWdpc3RyeS92MS9y",
            "ZWdpc3RyeToBKhKPAQoSR2V0U2VydmljZVJlZ2lzdHJ5EhwuR2V0U2VydmljZVJlZ2lz",
            "dHJ5UmVxdWVzdFYxGhouR2V0U2VydmljZVJlZ2lzdHJ5UmVwbHlWMSI/gtPkkwI5Ejcv",
            "YXBpL3NlcnZpY2VfcmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlf",
            "aWR9EosBChhFbnVtZXJhdGVTZXJ2aWNlUmVnaXN0cnkSIi5FbnVtZXJhdGVTZXJ2aWNl",
            "UmVnaXN0cnlSZXF1ZXN0VjEaIC5FbnVtZXJhdGVTZXJ2aWNlUmVnaXN0cnlSZXBseVYx",
            "IimC0+STAiMSIS9hcGkvc2VydmljZV9yZWdpc3RyeS92MS9yZWdpc3RyeRKYAQoVRGVs",
            "ZXRlU2VydmljZVJlZ2lzdHJ5Eh8uRGVsZXRlU2VydmljZVJlZ2lzdHJ5UmVxdWVzdFYx",
            "Gh0uRGVsZXRlU2VydmljZVJlZ2lzdHJ5UmVwbHlWMSI/gtPkkwI5KjcvYXBpL3NlcnZp",
            "Y2VfcmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlfaWR9EqcBChlV",
            "cGRhdGVTZXJ2aWNlUmVnaXN0cnlUYWdzEiMuVXBkYXRlU2VydmljZVJlZ2lzdHJ5VGFn",
            "c1JlcXVlc3RWMRohLlVwZGF0ZVNlcnZpY2VSZWdpc3RyeVRhZ3NSZXBseVYxIkKC0+ST",
            "AjwyNy9hcGkvc2VydmljZV9yZWdpc3RyeS92MS9yZWdpc3RyeS97c2VydmljZV9yZWdp",
            "c3RyeV9pZH06ASoSkgEKGlF1ZXJ5U2VydmljZVJlZ2lzdHJ5QnlUYWdzEiQuUXVlcnlT",
            "ZXJ2aWNlUmVnaXN0cnlCeVRhZ3NSZXF1ZXN0VjEaIi5RdWVyeVNlcnZpY2VSZWdpc3Ry",
            "eUJ5VGFnc1JlcGx5VjEiKoLT5JMCJBofL2FwaS9zZXJ2aWNlX3JlZ2lzdHJ5L3YxL3Nl",
            "YXJjaDoBKhKqAQoXUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2USIS5SZWdpc3RlclNlcnZp",
            "Y2VJbnN0YW5jZVJlcXVlc3RWMRofLlJlZ2lzdGVyU2VydmljZUluc3RhbmNlUmVwbHlW",
            "MSJLgtPkkwJFGkAvYXBpL3NlcnZpY2VfcmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZp",
            "Y2VfcmVnaXN0cnlfaWR9L2luc3RhbmNlOgEqEo8BChhSZWdpc3RlclNlcnZpY2VJbnN0",
            "YW5jZXMSIi5SZWdpc3RlclNlcnZpY2VJbnN0YW5jZXNSZXF1ZXN0VjEaIC5SZWdpc3Rl",
            "clNlcnZpY2VJbnN0YW5jZXNSZXBseVYxIi2C0+STAicaIi9hcGkvc2VydmljZV9yZWdp",
            "c3RyeS92MS9pbnN0YW5jZXM6ASoSuwEKGURlUmVnaXN0ZXJTZXJ2aWNlSW5zdGFuY2US",
            "Iy5EZVJlZ2lzdGVyU2VydmljZUluc3RhbmNlUmVxdWVzdFYxGiEuRGVSZWdpc3RlclNl",
            "cnZpY2VJbnN0YW5jZVJlcGx5VjEiVoLT5JMCUCpOL2FwaS9zZXJ2aWNlX3JlZ2lzdHJ5",
            "L3YxL3JlZ2lzdHJ5L3tzZXJ2aWNlX3JlZ2lzdHJ5X2lkfS9pbnN0YW5jZS97aW5zdGFu",
            "Y2VfaWR9EqYBChJHZXRTZXJ2aWNlSW5zdGFuY2USHC5HZXRTZXJ2aWNlSW5zdGFuY2VS",
            "ZXF1ZXN0VjEaGi5HZXRTZXJ2aWNlSW5zdGFuY2VSZXBseVYxIlaC0+STAlASTi9hcGkv",
            "c2VydmljZV9yZWdpc3RyeS92MS9yZWdpc3RyeS97c2VydmljZV9yZWdpc3RyeV9pZH0v",
            "aW5zdGFuY2Uve2luc3RhbmNlX2lkfRKqAQoYRW51bWVyYXRlU2VydmljZUluc3RhbmNl",
            "EiIuRW51bWVyYXRlU2VydmljZUluc3RhbmNlUmVxdWVzdFYxGiAuRW51bWVyYXRlU2Vy",
            "dmljZUluc3RhbmNlUmVwbHlWMSJIgtPkkwJCEkAvYXBpL3NlcnZpY2VfcmVnaXN0cnkv",
            "djEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlfaWR9L2luc3RhbmNlEtgBCiJFbnVt",
            "ZXJhdGVTZXJ2aWNlSW5zdGFuY2VCeUVuZHBvaW50EiwuRW51bWVyYXRlU2VydmljZUlu",
            "c3RhbmNlQnlFbmRwb2ludFJlcXVlc3RWMRoqLkVudW1lcmF0ZVNlcnZpY2VJbnN0YW5j",
            "ZUJ5RW5kcG9pbnRSZXBseVYxIliC0+STAlISUC9hcGkvc2VydmljZV9yZWdpc3RyeS92",
            "MS9yZWdpc3RyeS97c2VydmljZV9yZWdpc3RyeV9pZH0vZW5kcG9pbnQve2VuZHBvaW50",
            "X25hbWV9Es4BChxTZW5kU2VydmljZUluc3RhbmNlSGVhcnRiZWF0EiYuU2VuZFNlcnZp",
            "Y2VJbnN0YW5jZUhlYXJ0YmVhdFJlcXVlc3RWMRokLlNlbmRTZXJ2aWNlSW5zdGFuY2VI",
            "ZWFydGJlYXRSZXBseVYxImCC0+STAloaWC9hcGkvc2VydmljZV9yZWdpc3RyeS92MS9y",
            "ZWdpc3RyeS97c2VydmljZV9yZWdpc3RyeV9pZH0vaW5zdGFuY2Uve2luc3RhbmNlX2lk",
            "fS9oZWFydGJlYXQSnwEKHVNlbmRTZXJ2aWNlSW5zdGFuY2VIZWFydGJlYXRzEicuU2Vu",
            "ZFNlcnZpY2VJbnN0YW5jZUhlYXJ0YmVhdHNSZXF1ZXN0VjEaJS5TZW5kU2VydmljZUlu",
            "c3RhbmNlSGVhcnRiZWF0c1JlcGx5VjEiLoLT5JMCKBojL2FwaS9zZXJ2aWNlX3JlZ2lz",
            "dHJ5L3YxL2hlYXJ0YmVhdHM6ASoSywEKG1VwZGF0ZVNlcnZpY2VJbnN0YW5jZVN0YXR1",
            "cxIlLlVwZGF0ZVNlcnZpY2VJbnN0YW5jZVN0YXR1c1JlcXVlc3RWMRojLlVwZGF0ZVNl",
            "cnZpY2VJbnN0YW5jZVN0YXR1c1JlcGx5VjEiYILT5JMCWhpVL2FwaS9zZXJ2aWNlX3Jl",
            "Z2lzdHJ5L3YxL3JlZ2lzdHJ5L3tzZXJ2aWNlX3JlZ2lzdHJ5X2lkfS9pbnN0YW5jZS97",
            "aW5zdGFuY2VfaWR9L3N0YXR1czoBKhLWAQoeVXBkYXRlU2VydmljZUluc3RhbmNlRW5k",
            "cG9pbnRzEiguV",
            "XBkYXRlU2VydmljZUluc3RhbmNlRW5kcG9pbnRzUmVxdWVzdFYxGiYu",
            "VXBkYXRlU2VydmljZUluc3RhbmNlRW5kcG9pbnRzUmVwbHlWMSJigtPkkwJcGlcvYXBp",
            "L3NlcnZpY2VfcmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlfaWR9",
            "L2luc3RhbmNlL3tpbnN0YW5jZV9pZH0vZW5kcG9pbnQ6ASoSwgEKGVVwZGF0ZVNlcnZp",
            "Y2VJbnN0YW5jZVRhZ3MSIy5VcGRhdGVTZXJ2aWNlSW5zdGFuY2VUYWdzUmVxdWVzdFYx",
            "GiEuVXBkYXRlU2VydmljZUluc3RhbmNlVGFnc1JlcGx5VjEiXYLT5JMCVzJSL2FwaS9z",
            "ZXJ2aWNlX3JlZ2lzdHJ5L3YxL3JlZ2lzdHJ5L3tzZXJ2aWNlX3JlZ2lzdHJ5X2lkfS9p",
            "bnN0YW5jZS97aW5zdGFuY2VfaWR9L3RhZzoBKhK6AQoaUXVlcnlTZXJ2aWNlSW5zdGFu",
            "Y2VCeVRhZ3MSJC5RdWVyeVNlcnZpY2VJbnN0YW5jZUJ5VGFnc1JlcXVlc3RWMRoiLlF1",
            "ZXJ5U2VydmljZUluc3RhbmNlQnlUYWdzUmVwbHlWMSJSgtPkkwJMGkcvYXBpL3NlcnZp",
            "Y2VfcmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlfaWR9L2luc3Rh",
            "bmNlX3NlYXJjaDoBKhLGAQoeUXVlcnlTZXJ2aWNlSW5zdGFuY2VCeUVuZHBvaW50Eigu",
            "UXVlcnlTZXJ2aWNlSW5zdGFuY2VCeUVuZHBvaW50UmVxdWVzdFYxGiYuUXVlcnlTZXJ2",
            "aWNlSW5zdGFuY2VCeUVuZHBvaW50UmVwbHlWMSJSgtPkkwJMGkcvYXBpL3NlcnZpY2Vf",
            "cmVnaXN0cnkvdjEvcmVnaXN0cnkve3NlcnZpY2VfcmVnaXN0cnlfaWR9L2VuZHBvaW50",
            "X3NlYXJjaDoBKhKrAQofUXVlcnlTZXJ2aWNlSW5zdGFuY2VzQnlFbmRwb2ludBIpLlF1",
            "ZXJ5U2VydmljZUluc3RhbmNlc0J5RW5kcG9pbnRSZXF1ZXN0VjEaJy5RdWVyeVNlcnZp",
            "Y2VJbnN0YW5jZXNCeUVuZHBvaW50UmVwbHlWMSI0gtPkkwIuGikvYXBpL3NlcnZpY2Vf",
            "cmVnaXN0cnkvdjEvZW5kcG9pbnRzX3NlYXJjaDoBKkIpqgImQ2l0cml4LlhheGQuQ2xv",
            "dWQuU2VydmljZVJlZ2lzdHJ5LkdycGNiBnByb3RvMw=="));
      // FromGeneratedCode checks the dependency array against the imports listed inside the
      // serialized data, in the same order. Reordering, adding or dropping an entry causes a
      // validation exception at type initialization. Reading the two Descriptor properties here
      // runs their own static constructors first, so the imported files are always built before
      // this one. The GeneratedClrTypeInfo with three nulls supplies no enums, extensions or
      // message types, so no generated classes are bound to this descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Api.AnnotationsReflection.Descriptor, global::Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc.RequestReplyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
