/*
 * Builds the Protocol Buffers file descriptor for the process-management messages once, when the
 * ProcessesReflection type is first used, by decoding an embedded serialized descriptor and
 * binding it to the CLR types that represent it. The serialized bytes are linked to the well-known
 * Timestamp and Empty descriptors, because the messages use those types. The two enums and seven
 * message classes are then mapped to their parsers and property names. The Descriptor property
 * hands out the finished result, so every caller sees the same instance built by the static
 * constructor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Dravonix.Api.Grpc.Processes {

  /// <summary>Holder for reflection information generated from Protos/processes.proto</summary>
  public static class ProcessesReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/processes.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this getter is what triggers the static constructor, so a caller never sees the
      // field before it has been assigned; if construction threw, the access throws
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// This field is written only by the static constructor and is then returned unchanged by
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once per type and blocks other threads until it
    /// finishes. A second thread that reaches Descriptor during setup therefore waits rather than
    /// reading a half-built descriptor, and an exception here makes the whole type unusable for the
    /// rest of the process.
    /// </summary>
    static ProcessesReflection() {
      // The fragments are joined with string.Concat and decoded as a single Base64 text, so
      // splitting them across lines changes nothing. Altering any single fragment would make the
      // decode throw FormatException or yield bytes that no longer parse as a descriptor, and
      // either failure surfaces through the type initializer.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZQcm90b3MvcHJvY2Vzc2VzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGlt",
            "ZXN0YW1wLnByb3RvGhtnb29nbGUvcHJvdG9idWYvZW1wdHkucHJvdG8irQkK",
            "B1Byb2Nlc3MSCgoCaWQYASABKAkSEgoKcHJvY2Vzc19pZBgCIAEoCRIMCgRu",
            "YW1lGAMgASgJEhMKC2Rlc2NyaXB0aW9uGAQgASgJEiIKDHByb2Nlc3NfdHlw",
            "ZRgFIAEoDjIMLlByb2Nlc3NUeXBlEh4KBnN0YXR1cxgGIAEoDjIOLlByb2Nl",
            "c3NTdGF0dXMSFQoNb3NfcHJvY2Vzc19pZBgHIAEoBRIPCgd0YXNrX2lkGAgg",
            "ASgJEhEKCXRhc2tfdHlwZRgJIAEoCRIXCg90YXNrX3BhcmFtZXRlcnMYCiAB",
            "KAkSFwoPZXhlY3V0YWJsZV9wYXRoGAsgASgJEhEKCWFyZ3VtZW50cxgMIAEo",
            "CRIZChF3b3JraW5nX2RpcmVjdG9yeRgNIAEoCRJBChVlbnZpcm9ubWVudF92",
            "YXJpYWJsZXMYDiADKAsyIi5Qcm9jZXNzLkVudmlyb25tZW50VmFyaWFibGVz",
            "RW50cnkSMgoOY3JlYXRlZF9vbl91dGMYDyABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wEjIKDnVwZGF0ZWRfb25fdXRjGBAgASgLMhouZ29vZ2xl",
            "LnByb3RvYnVmLlRpbWVzdGFtcBIyCg5zdGFydGVkX29uX3V0YxgRIAEoCzIa",
            "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMQoNZXhpdGVkX29uX3V0YxgS",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEQoJZXhpdF9jb2Rl",
            "GBMgASgFEh0KFWV4ZWN1dGlvbl9kdXJhdGlvbl9tcxgUIAEoAxIaChJtZW1v",
            "cnlfdXNhZ2VfYnl0ZXMYFSABKAMSGQoRY3B1X3VzYWdlX3BlcmNlbnQYFiAB",
            "KAESDAoEdGFncxgXIAMoCRIoCghtZXRhZGF0YRgYIAMoCzIWLlByb2Nlc3Mu",
            "TWV0YWRhdGFFbnRyeRIVCg1wYXJlbnRfam9iX2lkGBkgASgJEhoKEnBhcmVu",
            "dF93b3JrZmxvd19pZBgaIAEoCRIZChFwYXJlbnRfcHJvY2Vzc19pZBgbIAEo",
            "CRIZChFjaGlsZF9wcm9jZXNzX2lkcxgcIAMoCRIXCg9zdGFuZGFyZF9vdXRw",
            "dXQYHSABKAkSFgoOc3RhbmRhcmRfZXJyb3IYHiABKAkSFQoNcmVzdGFydF9j",
            "b3VudBgfIAEoBRIUCgxtYXhfcmVzdGFydHMYICABKAUSGAoQaGVhbHRoX2No",
            "ZWNrX3VybBghIAEoCRI5ChVsYXN0X2hlYWx0aF9jaGVja191dGMYIiABKAsy",
            "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhIKCmlzX2hlYWx0aHkYIyAB",
            "KAgSGAoQcHJvY2Vzc19wcmlvcml0eRgkIAEoCRIVCg1lcnJvcl9tZXNzYWdl",
            "GCUgASgJGjsKGUVudmlyb25tZW50VmFyaWFibGVzRW50cnkSCwoDa2V5GAEg",
            "ASgJEg0KBXZhbHVlGAIgASgJOgI4ARovCg1NZXRhZGF0YUVudHJ5EgsKA2tl",
            "eRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEi0AQKFENyZWF0ZVByb2Nlc3NS",
            "ZXF1ZXN0EiIKDHByb2Nlc3NfdHlwZRgBIAEoDjIMLlByb2Nlc3NUeXBlEgwK",
            "BG5hbWUYAiABKAkSEwoLZGVzY3JpcHRpb24YAyABKAkSFwoPZXhlY3V0YWJs",
            "ZV9wYXRoGAQgASgJEhEKCXRhc2tfdHlwZRgFIAEoCRIXCg90YXNrX3BhcmFt",
            "ZXRlcnMYBiABKAkSEQoJYXJndW1lbnRzGAcgASgJEhkKEXdvcmtpbmdfZGly",
            "ZWN0b3J5GAggASgJEk4KFWVudmlyb25tZW50X3ZhcmlhYmxlcxgJIAMoCzIv",
            "LkNyZWF0ZVByb2Nlc3NSZXF1ZXN0LkVudmlyb25tZW50VmFyaWFibGVzRW50",
            "cnkSFAoMbWF4X3Jlc3RhcnRzGAogASgFEhgKEGhlYWx0aF9jaGVja191cmwY",
            "CyABKAkSGAoQcHJvY2Vzc19wcmlvcml0eRgMIAEoCRIMCgR0YWdzGA0gAygJ",
            "EjUKCG1ldGFkYXRhGA4gAygLMiMuQ3JlYXRlUHJvY2Vzc1JlcXVlc3QuTWV0",
            "YWRhdGFFbnRyeRIVCg1wYXJlbnRfam9iX2lkGA8gASgJEhoKEnBhcmVudF93",
            "b3JrZmxvd19pZBgQIAEoCRo7ChlFbnZpcm9ubWVudFZhcmlhYmxlc0VudHJ5",
            "EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEaLwoNTWV0YWRhdGFF",
            "bnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAk6AjgBIiwKD1Byb2Nl",
            "c3NSZXNwb25zZRIZCgdwcm9jZXNzGAEgASgLMgguUHJvY2VzcyInChFHZXRQ",
            "cm9jZXNzUmVxdWVzdBISCgpwcm9jZXNzX2lkGAEgASgJIqYDChVRdWVyeVBy",
            "b2Nlc3Nlc1JlcXVlc3QSKQoTcHJvY2Vzc190eXBlX2ZpbHRlchgBIAEoDjIM",
            "LlByb2Nlc3NUeXBlEiUKDXN0YXR1c19maWx0ZXIYAiABKA4yDi5Qcm9jZXNz",
            "U3RhdHVzEhMKC25hbWVfZmlsdGVyGAMgASgJEh4KFmV4ZWN1dGFibGVfcGF0",
            "aF9maWx0ZXIYBCABKAkSDAoEdGFncxgFIAMoCRIcChRwYXJlbnRfam9iX2lk",
            "X2ZpbHRlchgGIAEoCRIhChlwYXJlbnRfd29ya2Zsb3dfaWRfZmlsdGVyGAcg",
            "ASgJEjUKEWNyZWF0ZWRfYWZ0ZXJfdXRjGAggASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBI2ChJjcmVhdGVkX2JlZm9yZV91dGMYCSABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEgwKBHBhZ2UYCiABKAUSEQoJcGFn",
            "ZV9zaXplGAsgASgFEg8KB3NvcnRfYnkYDCABKAkSFgoOc29ydF9kaXJlY3Rp",
            "b24YDSABKAkigAEKFlF1ZXJ5UHJvY2Vzc2VzUmVzcG9uc2USGwoJcHJvY2Vz",
            "c2VzGAEgAygLMgguUHJvY2VzcxITCgt0b3RhbF9jb3VudBgCIAEoBRIMCgRw",
            "YWdlGAMgASgFEhEKCXBhZ2Vfc2l6ZRgEIAEoBRITCgt0b3RhbF9wYWdlcxgF",
            "IAEoBSI4ChJLaWxsUHJvY2Vzc1JlcXVlc3QSEgoKcHJvY2Vzc19pZBgBIAEo",
            "CRIOCgZyZWFzb24YAiABKAkqSAoLUHJvY2Vzc1R5cGUSDgoKT1NfUFJPQ0VT",
            "UxAAEhEKDUlOVEVSTkFMX1RBU0sQARIWChJCQUNLR1JPVU5EX1NFUlZJQ0UQ",
            "AiprCg1Qcm9jZXNzU3RhdHVzEgwKCFNUQVJUSU5HEAASCwoHUlVOTklORxAB",
            "EgwKCFNUT1BQSU5HEAISCwoHU1RPUFBFRBADEgoKBkZBSUxFRBAEEgoKBktJ",
            "TExFRBAFEgwKCE9SUEhBTkVEEAYy+AEKEFByb2Nlc3Nlc1NlcnZpY2USOAoN",
            "Q3JlYXRlUHJvY2VzcxIVLkNyZWF0ZVByb2Nlc3NSZXF1ZXN0GhAuUHJvY2Vz",
            "c1Jlc3BvbnNlEjIKCkdldFByb2Nlc3MSEi5HZXRQcm9jZXNzUmVxdWVzdBoQ",
            "LlByb2Nlc3NSZXNwb25zZRI6CgxTdGFydFByb2Nlc3MSEi5HZXRQcm9jZXNz",
            "UmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRI6CgtLaWxsUHJvY2Vz",
            "cxITLktpbGxQcm9jZXNzUmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0",
            "eUIbqgIYT3Jpb24uQXBpLkdycGMuUHJvY2Vzc2VzYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes, and the array of dependency descriptors lets it
      // resolve references to the Timestamp and Empty types. The GeneratedClrTypeInfo tree must
      // mirror the descriptor's declaration order. The first array lists the enums, ProcessType
      // then ProcessStatus. The nested array lists the seven messages in order, each with its
      // Parser and its property names in field order. Process, for example, supplies 37 names,
      // from Id through ErrorMessage, and CreateProcessRequest supplies 16. Reordering, adding or
      // dropping a name would pair a field with the wrong accessor or fail reflection setup. The
      // trailing null arguments mean no oneofs or nested enums are registered for a message. The
      // two null entries in the nested-type arrays of Process and CreateProcessRequest register
      // nested types that have no generated class of their own. Those two messages are also the
      // only ones carrying the EnvironmentVariables and Metadata properties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Dravonix.Api.Grpc.Processes.ProcessType), typeof(global::Dravonix.Api.Grpc.Processes.ProcessStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.Process), global::Dravonix.Api.Grpc.Processes.Process.Parser, new[]{ "Id", "ProcessId", "Name", "Description", "ProcessType", "Status", "OsProcessId", "TaskId", "TaskType", "TaskParameters", "ExecutablePath", "Arguments", "WorkingDirectory", "EnvironmentVariables", "CreatedOnUtc", "UpdatedOnUtc", "StartedOnUtc", "ExitedOnUtc", "ExitCode", "ExecutionDurationMs", "MemoryUsageBytes", "CpuUsagePercent", "Tags", "Metadata", "ParentJobId", "ParentWorkflowId", "ParentProcessId", "ChildProcessIds", "StandardOutput", "StandardError", "RestartCount", "MaxRestarts", "HealthCheckUrl", "LastHealthCheckUtc", "IsHealthy", "ProcessPriority", "ErrorMessage" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.CreateProcessRequest), global::Dravonix.Api.Grpc.Processes.CreateProcessRequest.Parser, new[]{ "ProcessType", "Name", "Description", "ExecutablePath", "TaskType", "TaskParameters", "Arguments", "WorkingDirectory", "EnvironmentVariables", "MaxRestarts", "HealthCheckUrl", "ProcessPriority", "Tags", "Metadata", "ParentJobId", "ParentWorkflowId" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.ProcessResponse), global::Dravonix.Api.Grpc.Processes.ProcessResponse.Parser, new[]{ "Process" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.GetProcessRequest), global::Dravonix.Api.Grpc.Processes.GetProcessRequest.Parser, new[]{ "ProcessId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.QueryProcessesRequest), global::Dravonix.Api.Grpc.Processes.QueryProcessesRequest.Parser, new[]{ "ProcessTypeFilter", "StatusFilter", "NameFilter", "ExecutablePathFilter", "Tags", "ParentJobIdFilter", "ParentWorkflowIdFilter", "CreatedAfterUtc", "CreatedBeforeUtc", "Page", "PageSize", "SortBy", "SortDirection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.QueryProcessesResponse), global::Dravonix.Api.Grpc.Processes.QueryProcessesResponse.Parser, new[]{ "Processes", "TotalCount", "Page", "PageSize", "TotalPages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Processes.KillProcessRequest), global::Dravonix.Api.Grpc.Processes.KillProcessRequest.Parser, new[]{ "ProcessId", "Reason" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
