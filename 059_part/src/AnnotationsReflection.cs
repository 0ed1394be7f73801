#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>Holder for reflection information generated from annotations.proto</summary>
public static class AnnotationsReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only inside the static constructor. The CLR runs that constructor before the first
  /// use of any static member, so a reader of Descriptor never sees this unassigned: either the
  /// build finished or the read throws.
  /// </summary>
  private static pbr::FileDescriptor descriptor;
  /// <summary>
  /// The first read of this property triggers the static constructor if nothing else has. If that
  /// constructor threw, this read and every later one throw TypeInitializationException instead of
  /// returning null.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    // Hands the same instance to every caller, so all reflection over these types shares the
    // single descriptor built once below.
    get { return descriptor; }
  }
  /// <summary>
  /// The CLR runs this at most once and makes concurrent first callers wait for it, so the build
  /// needs no lock of its own. The two steps must stay in this order, because FromGeneratedCode
  /// needs the complete byte array before it can match the type tables against the declarations
  /// those bytes contain.
  /// </summary>
  static AnnotationsReflection() {
    // The literal is split into fragments only to keep lines short, and string.Concat rejoins them
    // in sequence, so editing or reordering any fragment changes the decoded bytes. Malformed
    // Base64 makes FromBase64String throw FormatException, which escapes this constructor wrapped
    // in TypeInitializationException and leaves the whole class unusable from then on.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "ChFhbm5vdGF0aW9ucy5wcm90bxogZ29vZ2xlL3Byb3RvYnVmL2Rlc2NyaXB0",
      "b3IucHJvdG8iZwoNRmllbGRTZXR0aW5ncxIYCg5zdHJpbmdfZGVmYXVsdBgB",
      "IAEoCUgAEhkKD2ludGVnZXJfZGVmYXVsdBgCIAEoBUgAEhAKCG9wdGlvbmFs",
      "GBQgASgIQg8KDWRlZmF1bHRfdmFsdWUiLQoXUmVnaXN0cnlQYXR0ZXJuU2V0",
      "dGluZ3MSEgoKbW9kZWxfbmFtZRgBIAEoCSJRCh1SZWdpc3RyeVBhdHRlcm5N",
      "ZXRob2RTZXR0aW5ncxIwCglvcGVyYXRpb24YASABKA4yHS5SZWdpc3RyeVBh",
      "dHRlcm5PcGVyYXRpb25UeXBlIl8KGlN0b3JlUGF0dGVybk1ldGhvZFNldHRp",
      "bmdzEi0KCW9wZXJhdGlvbhgBIAEoDjIaLlN0b3JlUGF0dGVybk9wZXJhdGlv",
      "blR5cGUSEgoKbW9kZWxfbmFtZRgCIAEoCSIiChJDb250cm9sbGVyU2V0dGlu",
      "Z3MSDAoEbmFtZRgBIAEoCSJUChBTZXJ2aWNlQmFja2VuZFYxEiEKBHR5cGUY",
      "ASABKA4yEy5TZXJ2aWNlQmFja2VuZFR5cGUSDAoEbmFtZRgCIAEoCRIPCgdk",
      "ZWZhdWx0GAMgASgIInQKD1NlcnZpY2VFbnZWYXJWMRIgCgR0eXBlGAEgASgO",
      "MhIuU2VydmljZUVudlZhclR5cGUSDAoEbmFtZRgCIAEoCRITCgtkZXNjcmlw",
      "dGlvbhgDIAEoCRILCgNrZXkYBCABKAkSDwoHZGVmYXVsdBgFIAEoCSJFCg5T",
      "ZXJ2aWNlUG9ydHNWMRIRCglyZXN0X2h0dHAYASABKAUSEgoKcmVzdF9odHRw",
      "cxgCIAEoBRIMCgRncnBjGAMgASgFInwKEURlcGVuZGVudFNlcnZpY2VzEgwK",
      "BG5hbWUYASABKAkSDwoHdmVyc2lvbhgCIAEoCRIXCg9oYXNfcmVzdF9jbGll",
      "bnQYAyABKAgSGwoTaXNfZXh0ZXJuYWxfc2VydmljZRgEIAEoCBISCgpoYXNf",
      "bW9kZWxzGAUgASgIIqMECg9TZXJ2aWNlU2V0dGluZ3MSGgoEdHlwZRgBIAEo",
      "DjIMLlNlcnZpY2VUeXBlEgwKBG5hbWUYAiABKAkSEwoLZGVzY3JpcHRpb24Y",
      "AyABKAkSDgoGb3duZXJzGAQgAygJEhIKCm9wc19vd25lcnMYBSADKAkSIwoI",
      "YmFja2VuZHMYBiADKAsyES5TZXJ2aWNlQmFja2VuZFYxEjIKEHJlZ2lzdHJ5",
      "X3BhdHRlcm4YByABKAsyGC5SZWdpc3RyeVBhdHRlcm5TZXR0aW5ncxIiCghl",
      "bnZfdmFycxgIIAMoCzIQLlNlcnZpY2VFbnZWYXJWMRIeCgVwb3J0cxgJIAEo",
      "CzIPLlNlcnZpY2VQb3J0c1YxEhQKDGRlcGVuZGVuY2llcxgKIAMoCRIOCgZu",
      "dWdldHMYCyADKAkSIQoHbGljZW5zZRgMIAEoCzIQLkxpY2Vuc2VTZXR0aW5n",
      "cxImCg5hZGRpdGlvbmFsX2luaRgNIAMoCzIOLkFkZGl0aW9uYWxJbmkSLgoS",
      "ZGVwZW5kZW50X3NlcnZpY2VzGA4gAygLMhIuRGVwZW5kZW50U2VydmljZXMS",
      "EAoIZmVhdHVyZXMYDyADKAkSFwoPY2Nfc2VydmljZV9uYW1lGBAgASgJEhUK",
      "DW1pbm9yX3ZlcnNpb24YESABKAUSLQoPY3VzdG9tX2h0dHBfc3lzGBIgAygL",
      "MhQuU2V0dGluZ0tleVZhbHVlUGFpciJICg1BZGRpdGlvbmFsSW5pEg8KB3Nl",
      "Y3Rpb24YASABKAkSJgoIc2V0dGluZ3MYAiADKAsyFC5TZXR0aW5nS2V5VmFs",
      "dWVQYWlyIjEKE1NldHRpbmdLZXlWYWx1ZVBhaXISCwoDa2V5GAEgASgJEg0K",
      "BXZhbHVlGAIgASgJIiwKD0xpY2Vuc2VTZXR0aW5ncxIMCgRuYW1lGAEgASgJ",
      "EgsKA3VybBgCIAEoCSKAAQoNTW9kZWxTZXR0aW5ncxIaChJwcmltYXJ5X2Zp",
      "ZWxkX25hbWUYASABKAkSHAoUc2Vjb25kYXJ5X2ZpZWxkX25hbWUYAiABKAkS",
      "GwoTbWV0YWRhdGFfZmllbGRfbmFtZRgDIAEoCRIYChBtZXRhZGF0YV92ZXJz",
      "aW9uGAQgASgFIj4KC0NsaVNldHRpbmdzEgwKBG5hbWUYASABKAkSIQoKcGFy",
      "YW1ldGVycxgCIAMoCzINLkNsaVBhcmFtZXRlciJRCgxDbGlQYXJhbWV0ZXIS",
      "DAoEbmFtZRgBIAEoCRIRCgltYXBwZWRfdG8YAiABKAkSEAoIcmVxdWlyZWQY",
      "AyABKAgSDgoGaXNfdGFnGAQgASgIIjAKDUNhY2hlU2V0dGluZ3MSDwoHZW5h",
      "YmxlZBgBIAEoCBIOCgZzZXR0ZXIYAiABKAgiJgoRWmlwa2luU3BhblNldHRu",
      "Z3MSEQoJc3Bhbl9uYW1lGAEgASgJIloKD01ldHJpY3NTZXR0aW5ncxIMCgRu",
      "YW1lGAEgASgJEg0KBXRpbWVyGAIgASgIEhMKC2Vycm9yX21ldGVyGAMgASgI",
      "EhUKDXN1Y2Nlc3NfbWV0ZXIYBCABKAgiIAoNQXVkaXRTZXR0aW5ncxIPCgdl",
      "bmFibGVkGAEgASgIIqQCCgxBdXRoU2V0dGluZ3MSDwoHZW5hYmxlZBgBIAEo",
      "CBITCgtwZXJtaXNzaW9ucxgCIAMoCRIpCiFhdXRoX2NoZWNrX2luY2x1ZGVz",
      "X3ByaW1hcnlfZmllbGQYAyABKAgSKwojYXV0aF9jaGVja19pbmNsdWRlc19z",
      "ZWNvbmRhcnlfZmllbGQYBCABKAgSEwoLcmVzb3VyY2VfaWQYBSABKAkSDgoG",
      "ZXhlbXB0GAYgAygJEiUKHWF1dGhfY2hlY2tfcHJpbWFyeV9maWVsZF9uYW1l",
      "GAcgASgJEicKH2F1dGhfY2hlY2tfc2Vjb25kYXJ5X2ZpZWxkX25hbWUYCCAB",
      "KAkSIQoZcHJvcGFnYXRlX2lkZW50aXR5X3RvX2RhbBgJIAEoCCI6ChFFeGNl",
      "cHRpb25TZXR0aW5ncxIlCgpleGNlcHRpb25zGAEgAygLMhEuRXhjZXB0aW9u",
      "RGV0YWlscyJnChBFeGNlcHRpb25EZXRhaWxzEgwKBG5hbWUYASABKAkSEwoL",
      "ZGVzY3JpcHRpb24YAiABKAkSMAoQaW5uZXJfZXhjZXB0aW9ucxgDIAMoCzIW",
      "LklubmVyRXhjZXB0aW9uRGV0YWlscyI6ChVJbm5lckV4Y2VwdGlvbkRldGFp",
      "bHMSDAoEbmFtZRgBIAEoCRITCgtkZXNjcmlwdGlvbhgCIAEoCSqsBAoSU2Vy",
      "dmljZUJhY2tlbmRUeXBlEiEKHVNFUlZJQ0VfQkFDS0VORF9UWVBFX0lOTUVN",
      "T1JZEAASJwojU0VSVklDRV9CQUNLRU5EX1RZUEVfRE9DVU1FTlRfU1RPUkUQ",
      "ARIeChpTRVJWSUNFX0JBQ0tFTkRfVFlQRV9SRURJUxACEiEKHVNFUlZJQ0Vf",
      "QkFDS0VORF9UWVBFX0RZTkFNT0RCEAMSIQodU0VSVklDRV9CQUNLRU5EX1RZ",
      "UEVfQ09TTU9TREIQBBIqCiZTRVJWSUNFX0JBQ0tFTkRfVFlQRV9BWlVSRV9U",
      "QUJMRV9TVE9SRRAFEiEKHVNFUlZJQ0VfQkFDS0VORF9UWVBFX1BPU1RHUkVT",
      "EAYSIAocU0VSVklDRV9CQUNLRU5EX1RZUEVfTU9OR09EQhAHEh4KGlNFUlZJ",
      "Q0VfQkFDS0VORF9UWVBFX01ZU1FMEAgSHgoaU0VSVklDRV9CQUNLRU5EX1RZ",
      "UEVfTVNTUUwQCRIiCh5TRVJWSUNFX0JBQ0tFTkRfVFlQRV9BWlVSRV9TUUwQ",
      "ChIfChtTRVJWSUNFX0JBQ0tFTkRfVFlQRV9PUkFDTEUQCxIiCh5TRVJWSUNF",
      "X0JBQ0tFTkRfVFlQRV9BWlVSRV9TQlEQDBIgChxTRVJWSUNFX0JBQ0tFTkRf",
      "VFlQRV9BV1NfU1FTEA0SKAokU0VSVklDRV9CQUNLRU5EX1RZUEVfUE9TVEdS",
      "RVNfTUFSVEVOEA4qUwoRU2VydmljZUVudlZhclR5cGUSHgoaU0VSVklDRV9F",
      "TlZWQVJfVFlQRV9DT05GSUcQABIeChpTRVJWSUNFX0VOVlZBUl9UWVBFX1NF",
      "Q1JFVBABKl8KC1NlcnZpY2VUeXBlEhkKFVNFUlZJQ0VfVFlQRV9SRUdJU1RS",
      "WRAAEh0KGVNFUlZJQ0VfVFlQRV9PUkNIRVNUUkFUT1IQARIWChJTRVJWSUNF",
      "X1RZUEVfU1RPUkUQAireBAocUmVnaXN0cnlQYXR0ZXJuT3BlcmF0aW9uVHlw",
      "ZRIeChpSRUdJU1RSWV9QQVRURVJOX09QX0NVU1RPTRAAEh4KGlJFR0lTVFJZ",
      "X1BBVFRFUk5fT1BfQ1JFQVRFEAESHgoaUkVHSVNUUllfUEFUVEVSTl9PUF9V",
      "UFNFUlQQAhIeChpSRUdJU1RSWV9QQVRURVJOX09QX1VQREFURRADEiUKIVJF",
      "R0lTVFJZX1BBVFRFUk5fT1BfR0VUX09SX0NSRUFURRAEEhsKF1JFR0lTVFJZ",
      "X1BBVFRFUk5fT1BfR0VUEAUSIQodUkVHSVNUUllfUEFUVEVSTl9PUF9CQVRD",
      "SF9HRVQQBhIhCh1SRUdJU1RSWV9QQVRURVJOX09QX0VOVU1FUkFURRAHEh4K",
      "GlJFR0lTVFJZX1BBVFRFUk5fT1BfREVMRVRFEAgSJAogUkVHSVNUUllfUEFU",
      "VEVSTl9PUF9CQVRDSF9ERUxFVEUQCRIjCh9SRUdJU1RSWV9QQVRURVJOX09Q",
      "X1VQREFURV9UQUdTEAoSJQohUkVHSVNUUllfUEFUVEVSTl9PUF9RVUVSWV9C",
      "WV9UQUdTEAsSKAokUkVHSVNUUllfUEFUVEVSTl9PUF9FTlVNRVJBVEVfQllf",
      "VEFHEAwSHQoZUkVHSVNUUllfUEFUVEVSTl9PUF9BVURJVBANEhwKGFJFR0lT",
      "VFJZX1BBVFRFUk5fT1BfUElORxAOEh0KGVJFR0lTVFJZX1BBVFRFUk5fT1Bf",
      "Q0hFQ0sQDxIcChhSRUdJU1RSWV9QQVRURVJOX09QX0lORk8QECqIAwoZU3Rv",
      "cmVQYXR0ZXJuT3BlcmF0aW9uVHlwZRIbChdTVE9SRV9QQVRURVJOX09QX0NV",
      "U1RPTRAAEhkKFVNUT1JFX1BBVFRFUk5fT1BfUElORxABEhoKFlNUT1JFX1BB",
      "VFRFUk5fT1BfQ0hFQ0sQAhIZChVTVE9SRV9QQVRURVJOX09QX0lORk8QAxIf",
      "ChtTVE9SRV9QQVRURVJOX09QX0dFVF9TVE9SRVMQBBIeChpTVE9SRV9QQVRU",
      "RVJOX09QX0VOVU1FUkFURRAFEhoKFlNUT1JFX1BBVFRFUk5fT1BfQVVESVQQ",
      "BhIaChZTVE9SRV9QQVRURVJOX09QX1FVRVJZEAcSHgoaU1RPUkVfUEFUVEVS",
      "Tl9PUF9CQVRDSF9QVVQQCBIgChxTVE9SRV9QQVRURVJOX09QX0JBVENIX1FV",
      "RVJZEAkSIQodU1RPUkVfUEFUVEVSTl9PUF9CQVRDSF9ERUxFVEUQChIeChpT",
      "VE9SRV9QQVRURVJOX09QX0JBVENIX0dFVBALOkQKB3NlcnZpY2USHy5nb29n",
      "bGUucHJvdG9idWYuU2VydmljZU9wdGlvbnMY8KIEIAEoCzIQLlNlcnZpY2VT",
      "ZXR0aW5nczpVChByZWdpc3RyeV9wYXR0ZXJuEh8uZ29vZ2xlLnByb3RvYnVm",
      "LlNlcnZpY2VPcHRpb25zGPGiBCABKAsyGC5SZWdpc3RyeVBhdHRlcm5TZXR0",
      "aW5nczpDCghzZXR0aW5ncxIfLmdvb2dsZS5wcm90b2J1Zi5NZXNzYWdlT3B0",
      "aW9ucxiA8QQgASgLMg4uTW9kZWxTZXR0aW5nczpFCgxjbGlfc2V0dGluZ3MS",
      "Hy5nb29nbGUucHJvdG9idWYuTWVzc2FnZU9wdGlvbnMYgfEEIAEoCzIMLkNs",
      "aVNldHRpbmdzOkQKBnppcGtpbhIeLmdvb2dsZS5wcm90b2J1Zi5NZXRob2RP",
      "cHRpb25zGJC/BSABKAsyEi5aaXBraW5TcGFuU2V0dG5nczpDCgdtZXRyaWNz",
      "Eh4uZ29vZ2xlLnByb3RvYnVmLk1ldGhvZE9wdGlvbnMYkb8FIAEoCzIQLk1l",
      "dHJpY3NTZXR0aW5nczpACgZhdWRpdHMSHi5nb29nbGUucHJvdG9idWYuTWV0",
      "aG9kT3B0aW9ucxiSvwUgASgLMg4uQXVkaXRTZXR0aW5nczo9CgRhdXRoEh4u",
      "Z29vZ2xlLnByb3RvYnVmLk1ldGhvZE9wdGlvbnMYk78FIAEoCzINLkF1dGhT",
      "ZXR0aW5nczpICgpleGNlcHRpb25zEh4uZ29vZ2xlLnByb3RvYnVmLk1ldGhv",
      "ZE9wdGlvbnMYlL8FIAEoCzISLkV4Y2VwdGlvblNldHRpbmdzOj8KBWNhY2hl",
      "Eh4uZ29vZ2xlLnByb3RvYnVmLk1ldGhvZE9wdGlvbnMYlb8FIAEoCzIOLkNh",
      "Y2hlU2V0dGluZ3M6XQoTcmVnaXN0cnlfcGF0dGVybl9vcBIeLmdvb2dsZS5w",
      "cm90b2J1Zi5NZXRob2RPcHRpb25zGJa/BSABKAsyHi5SZWdpc3RyeVBhdHRl",
      "cm5NZXRob2RTZXR0aW5nczpXChBzdG9yZV9wYXR0ZXJuX29wEh4uZ29vZ2xl",
      "LnByb3RvYnVmLk1ldGhvZE9wdGlvbnMYl78FIAEoCzIbLlN0b3JlUGF0dGVy",
      "bk1ldGhvZFNldHRpbmdzOkkKCmNvbnRyb2xsZXISHi5nb29nbGUucHJvdG9i",
      "dWYuTWV0aG9kT3B0aW9ucxiYvwUgASgLMhMuQ29udHJvbGxlclNldHRpbmdz",
      "OkgKDmZpZWxkX3NldHRpbmdzEh0uZ29vZ2xlLnByb3RvYnVmLkZpZWxkT3B0",
      "aW9ucxiIvNgDIAEoCzIOLkZpZWxkU2V0dGluZ3NiBnByb3RvMw=="));
    // FromGeneratedCode parses the bytes, resolves their imports against the single dependency
    // given here, protobuf's descriptor file, and binds CLR types by position. The five enums,
    // fourteen extensions and twenty-four message entries are matched to the declarations in the
    // order they appear in the bytes, so every list must keep that order and length. Each message
    // entry pairs a type with its static Parser and its property names in field order. Only
    // FieldSettings also names a oneof, DefaultValue. The trailing nulls mean that entry has no
    // nested enums, extensions or nested messages.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.Reflection.DescriptorReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ServiceBackendType), typeof(global::ServiceEnvVarType), typeof(global::ServiceType), typeof(global::RegistryPatternOperationType), typeof(global::StorePatternOperationType), }, new pb::Extension[] { AnnotationsExtensions.Service, AnnotationsExtensions.RegistryPattern, AnnotationsExtensions.Settings, AnnotationsExtensions.CliSettings, AnnotationsExtensions.Zipkin, AnnotationsExtensions.Metrics, AnnotationsExtensions.Audits, AnnotationsExtensions.Auth, AnnotationsExtensions.Exceptions, AnnotationsExtensions.Cache, AnnotationsExtensions.RegistryPatternOp, AnnotationsExtensions.StorePatternOp, AnnotationsExtensions.Controller, AnnotationsExtensions.FieldSettings }, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FieldSettings), global::FieldSettings.Parser, new[]{ "StringDefault", "IntegerDefault", "Optional" }, new[]{ "DefaultValue" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::RegistryPatternSettings), global::RegistryPatternSettings.Parser, new[]{ "ModelName" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::RegistryPatternMethodSettings), global::RegistryPatternMethodSettings.Parser, new[]{ "Operation" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::StorePatternMethodSettings), global::StorePatternMethodSettings.Parser, new[]{ "Operation", "ModelName" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ControllerSettings), global::ControllerSettings.Parser, new[]{ "Name" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ServiceBackendV1), global::ServiceBackendV1.Parser, new[]{ "Type", "Name", "Default" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ServiceEnvVarV1), global::ServiceEnvVarV1.Parser, new[]{ "Type", "Name", "Description", "Key", "Default" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ServicePortsV1), global::ServicePortsV1.Parser, new[]{ "RestHttp", "RestHttps", "Grpc" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DependentServices), global::DependentServices.Parser, new[]{ "Name", "Version", "HasRestClient", "IsExternalService", "HasModels" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ServiceSettings), global::ServiceSettings.Parser, new[]{ "Type", "Name", "Description", "Owners", "OpsOwners", "Backends", "RegistryPattern", "EnvVars", "Ports", "Dependencies", "Nugets", "License", "AdditionalIni", "DependentServices", "Features", "CcServiceName", "MinorVersion", "CustomHttpSys" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::AdditionalIni), global::AdditionalIni.Parser, new[]{ "Section", "Settings" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SettingKeyValuePair), global::SettingKeyValuePair.Parser, new[]{ "Key", "Value" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::LicenseSettings), global::LicenseSettings.Parser, new[]{ "Name", "Url" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ModelSettings), global::ModelSettings.Parser, new[]{ "PrimaryFieldName", "SecondaryFieldName", "MetadataFieldName", "MetadataVersion" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CliSettings), global::CliSettings.Parser, new[]{ "Name", "Parameters" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CliParameter), global::CliParameter.Parser, new[]{ "Name", "MappedTo", "Required", "IsTag" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CacheSettings), global::CacheSettings.Parser, new[]{ "Enabled", "Setter" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ZipkinSpanSettngs), global::ZipkinSpanSettngs.Parser, new[]{ "SpanName" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::MetricsSettings), global::MetricsSettings.Parser, new[]{ "Name", "Timer", "ErrorMeter", "SuccessMeter" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::AuditSettings), global::AuditSettings.Parser, new[]{ "Enabled" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::AuthSettings), global::AuthSettings.Parser, new[]{ "Enabled", "Permissions", "AuthCheckIncludesPrimaryField", "AuthCheckIncludesSecondaryField", "ResourceId", "Exempt", "AuthCheckPrimaryFieldName", "AuthCheckSecondaryFieldName", "PropagateIdentityToDal" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ExceptionSettings), global::ExceptionSettings.Parser, new[]{ "Exceptions" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ExceptionDetails), global::ExceptionDetails.Parser, new[]{ "Name", "Description", "InnerExceptions" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::InnerExceptionDetails), global::InnerExceptionDetails.Parser, new[]{ "Name", "Description" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion

#endregion Designer generated code
