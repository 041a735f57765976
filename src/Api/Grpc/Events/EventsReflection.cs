#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dravonix.Api.Grpc.Events {

  /// <summary>Holder for reflection information generated from Protos/events.proto</summary>
  public static class EventsReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/events.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The first access to this property triggers the static constructor, so a caller never sees
      // the field before it is assigned. If construction threw, every access raises
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor is the only place that assigns this field. The resulting descriptor
    /// is shared by all fifteen message types listed below.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor at most once per type, before the first static member access,
    /// and blocks concurrent first callers until it finishes. Because of that, building the
    /// descriptor needs no locking of its own.
    /// </summary>
    static EventsReflection() {
      // The serialized descriptor is split across many string literals and joined in order before
      // decoding. Changing or reordering any chunk corrupts the bytes. Malformed Base64 makes
      // FromBase64String throw a FormatException, while well-formed Base64 holding a bad
      // descriptor makes the parse below fail instead.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvZXZlbnRzLnByb3RvEgZldmVudHMaH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8aG2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90",
            "byLGAwoLRXZlbnRTdHJlYW0SEAoIZXZlbnRfaWQYASABKAkSEQoJdGVuYW50",
            "X2lkGAIgASgJEhIKCmV2ZW50X3R5cGUYAyABKAkSFgoJc291cmNlX2lkGAQg",
            "ASgJSACIAQESDwoHcGF5bG9hZBgFIAEoCRIzCghtZXRhZGF0YRgGIAMoCzIh",
            "LmV2ZW50cy5FdmVudFN0cmVhbS5NZXRhZGF0YUVudHJ5Ei0KCXRpbWVzdGFt",
            "cBgHIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASFwoPc2VxdWVu",
            "Y2VfbnVtYmVyGAggASgDEg8KB3ZlcnNpb24YCSABKAUSFAoMaXNfZGVsaXZl",
            "cmVkGAogASgIEjkKEGRlbGl2ZXJlZF9vbl91dGMYCyABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wSAGIAQESEAoIdHRsX2RheXMYDCABKAUSEAoI",
            "cmVwbGF5ZWQYDSABKAgaLwoNTWV0YWRhdGFFbnRyeRILCgNrZXkYASABKAkS",
            "DQoFdmFsdWUYAiABKAk6AjgBQgwKCl9zb3VyY2VfaWRCEwoRX2RlbGl2ZXJl",
            "ZF9vbl91dGMilwIKE1B1Ymxpc2hFdmVudFJlcXVlc3QSEQoJdGVuYW50X2lk",
            "GAEgASgJEhIKCmV2ZW50X3R5cGUYAiABKAkSFgoJc291cmNlX2lkGAMgASgJ",
            "SACIAQESDwoHcGF5bG9hZBgEIAEoCRI7CghtZXRhZGF0YRgFIAMoCzIpLmV2",
            "ZW50cy5QdWJsaXNoRXZlbnRSZXF1ZXN0Lk1ldGFkYXRhRW50cnkSEAoIdHRs",
            "X2RheXMYBiABKAUSFQoIZXZlbnRfaWQYByABKAlIAYgBARovCg1NZXRhZGF0",
            "YUVudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAFCDAoKX3Nv",
            "dXJjZV9pZEILCglfZXZlbnRfaWQiTQoUUHVibGlzaEV2ZW50UmVzcG9uc2US",
            "IgoFZXZlbnQYASABKAsyEy5ldmVudHMuRXZlbnRTdHJlYW0SEQoJZHVwbGlj",
            "YXRlGAIgASgIIoQCChBHZXRFdmVudHNSZXF1ZXN0EhEKCXRlbmFudF9pZBgB",
            "IAEoCRIXCgpldmVudF90eXBlGAIgASgJSACIAQESDQoFbGltaXQYAyABKAUS",
            "DAoEcGFnZRgEIAEoBRItCgRmcm9tGAUgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcEgBiAEBEisKAnRvGAYgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcEgCiAEBEhoKDXNlcXVlbmNlX2Zyb20YByABKANIA4gBAUIN",
            "CgtfZXZlbnRfdHlwZUIHCgVfZnJvbUIFCgNfdG9CEAoOX3NlcXVlbmNlX2Zy",
            "b20iagoRR2V0RXZlbnRzUmVzcG9uc2USIwoGZXZlbnRzGAEgAygLMhMuZXZl",
            "bnRzLkV2ZW50U3RyZWFtEhMKC3RvdGFsX2NvdW50GAIgASgDEgwKBHBhZ2UY",
            "AyABKAUSDQoFbGltaXQYBCABKAUiTwoYR2V0RXZlbnRzQnlTb3VyY2VSZXF1",
            "ZXN0EhEKCXRlbmFudF9pZBgBIAEoCRIRCglzb3VyY2VfaWQYAiABKAkSDQoF",
            "bGltaXQYAyABKAUiaQoTUmVwbGF5RXZlbnRzUmVxdWVzdBIRCgl0ZW5hbnRf",
            "aWQYASABKAkSEgoKZXZlbnRfdHlwZRgCIAEoCRIcChRmcm9tX3NlcXVlbmNl",
            "X251bWJlchgDIAEoAxINCgVsaW1pdBgEIAEoBSIvChRSZXBsYXlFdmVudHNS",
            "ZXNwb25zZRIXCg9ldmVudHNfcmVwbGF5ZWQYASABKAUiJAoPR2V0U3RhdHNS",
            "ZXF1ZXN0EhEKCXRlbmFudF9pZBgBIAEoCSLsAgoQRXZlbnRTdHJlYW1TdGF0",
            "cxIRCgl0ZW5hbnRfaWQYASABKAkSFAoMdG90YWxfZXZlbnRzGAIgASgDEhQK",
            "DGV2ZW50c190b2RheRgDIAEoAxIYChBldmVudHNfdGhpc193ZWVrGAQgASgD",
            "EhkKEWV2ZW50c190aGlzX21vbnRoGAUgASgDEkgKEWV2ZW50X3R5cGVfY291",
            "bnRzGAYgAygLMi0uZXZlbnRzLkV2ZW50U3RyZWFtU3RhdHMuRXZlbnRUeXBl",
            "Q291bnRzRW50cnkSMAoMb2xkZXN0X2V2ZW50GAcgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIwCgxuZXdlc3RfZXZlbnQYCCABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wGjYKFEV2ZW50VHlwZUNvdW50c0VudHJ5",
            "EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoAzoCOAEiOwoQR2V0U3RhdHNS",
            "ZXNwb25zZRInCgVzdGF0cxgBIAEoCzIYLmV2ZW50cy5FdmVudFN0cmVhbVN0",
            "YXRzIjoKEFN1YnNjcmliZVJlcXVlc3QSEQoJdGVuYW50X2lkGAEgASgJEhMK",
            "C2V2ZW50X3R5cGVzGAIgAygJIiwKEVN1YnNjcmliZVJlc3BvbnNlEhcKD3N1",
            "YnNjcmlwdGlvbl9pZBgBIAEoCSItChJVbnN1YnNjcmliZVJlcXVlc3QSFwoP",
            "c3Vic2NyaXB0aW9uX2lkGAEgASgJIiYKE1Vuc3Vic2NyaWJlUmVzcG9uc2US",
            "DwoHc3VjY2VzcxgBIAEoCDKGBAoVRXZlbnRTdHJlYW1pbmdTZXJ2aWNlEkkK",
            "DFB1Ymxpc2hFdmVudBIbLmV2ZW50cy5QdWJsaXNoRXZlbnRSZXF1ZXN0Ghwu",
            "ZXZlbnRzLlB1Ymxpc2hFdmVudFJlc3BvbnNlEkAKCUdldEV2ZW50cxIYLmV2",
            "ZW50cy5HZXRFdmVudHNSZXF1ZXN0GhkuZXZlbnRzLkdldEV2ZW50c1Jlc3Bv",
            "bnNlElAKEUdldEV2ZW50c0J5U291cmNlEiAuZXZlbnRzLkdldEV2ZW50c0J5",
            "U291cmNlUmVxdWVzdBoZLmV2ZW50cy5HZXRFdmVudHNSZXNwb25zZRJJCgxS",
            "ZXBsYXlFdmVudHMSGy5ldmVudHMuUmVwbGF5RXZlbnRzUmVxdWVzdBocLmV2",
            "ZW50cy5SZXBsYXlFdmVudHNSZXNwb25zZRI9CghHZXRTdGF0cxIXLmV2ZW50",
            "cy5HZXRTdGF0c1JlcXVlc3QaGC5ldmVudHMuR2V0U3RhdHNSZXNwb25zZRI8",
            "CglTdWJzY3JpYmUSGC5ldmVudHMuU3Vic2NyaWJlUmVxdWVzdBoTLmV2ZW50",
            "cy5FdmVudFN0cmVhbTABEkYKC1Vuc3Vic2NyaWJlEhouZXZlbnRzLlVuc3Vi",
            "c2NyaWJlUmVxdWVzdBobLmV2ZW50cy5VbnN1YnNjcmliZVJlc3BvbnNlQhiq",
            "AhVPcmlvbi5BcGkuR3JwYy5FdmVudHNiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves each import against the dependency
      // descriptors passed in, which here are Timestamp and Empty. The outer GeneratedClrTypeInfo
      // has null enum and extension arguments, so no file-level enums or extensions are bound;
      // only the message list follows. The library pairs that list with the descriptor's message
      // types by index, so entries must stay in declaration order. Within each entry, the first
      // string array names the CLR properties in field order. The second string array names the
      // optional fields whose presence is tracked. For example, GetEventsRequest lists seven
      // properties, and EventType, From, To and SequenceFrom are the four whose presence is
      // tracked, so code can tell an unset value from one equal to its default. The trailing
      // one-element array of null on EventStream, PublishEventRequest and EventStreamStats stands
      // for a nested message with no CLR class, the shape map-entry types take. Those entries back
      // Metadata and EventTypeCounts.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.EventStream), global::Dravonix.Api.Grpc.Events.EventStream.Parser, new[]{ "EventId", "TenantId", "EventType", "SourceId", "Payload", "Metadata", "Timestamp", "SequenceNumber", "Version", "IsDelivered", "DeliveredOnUtc", "TtlDays", "Replayed" }, new[]{ "SourceId", "DeliveredOnUtc" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.PublishEventRequest), global::Dravonix.Api.Grpc.Events.PublishEventRequest.Parser, new[]{ "TenantId", "EventType", "SourceId", "Payload", "Metadata", "TtlDays", "EventId" }, new[]{ "SourceId", "EventId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.PublishEventResponse), global::Dravonix.Api.Grpc.Events.PublishEventResponse.Parser, new[]{ "Event", "Duplicate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.GetEventsRequest), global::Dravonix.Api.Grpc.Events.GetEventsRequest.Parser, new[]{ "TenantId", "EventType", "Limit", "Page", "From", "To", "SequenceFrom" }, new[]{ "EventType", "From", "To", "SequenceFrom" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.GetEventsResponse), global::Dravonix.Api.Grpc.Events.GetEventsResponse.Parser, new[]{ "Events", "TotalCount", "Page", "Limit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.GetEventsBySourceRequest), global::Dravonix.Api.Grpc.Events.GetEventsBySourceRequest.Parser, new[]{ "TenantId", "SourceId", "Limit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.ReplayEventsRequest), global::Dravonix.Api.Grpc.Events.ReplayEventsRequest.Parser, new[]{ "TenantId", "EventType", "FromSequenceNumber", "Limit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.ReplayEventsResponse), global::Dravonix.Api.Grpc.Events.ReplayEventsResponse.Parser, new[]{ "EventsReplayed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.GetStatsRequest), global::Dravonix.Api.Grpc.Events.GetStatsRequest.Parser, new[]{ "TenantId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.EventStreamStats), global::Dravonix.Api.Grpc.Events.EventStreamStats.Parser, new[]{ "TenantId", "TotalEvents", "EventsToday", "EventsThisWeek", "EventsThisMonth", "EventTypeCounts", "OldestEvent", "NewestEvent" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.GetStatsResponse), global::Dravonix.Api.Grpc.Events.GetStatsResponse.Parser, new[]{ "Stats" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.SubscribeRequest), global::Dravonix.Api.Grpc.Events.SubscribeRequest.Parser, new[]{ "TenantId", "EventTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.SubscribeResponse), global::Dravonix.Api.Grpc.Events.SubscribeResponse.Parser, new[]{ "SubscriptionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.UnsubscribeRequest), global::Dravonix.Api.Grpc.Events.UnsubscribeRequest.Parser, new[]{ "SubscriptionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dravonix.Api.Grpc.Events.UnsubscribeResponse), global::Dravonix.Api.Grpc.Events.UnsubscribeResponse.Parser, new[]{ "Success" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
