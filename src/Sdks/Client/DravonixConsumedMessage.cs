using System.Collections.Generic;

namespace Dravonix.Sdks.Client;

/// <summary>
/// A consumed event.
/// </summary>
/// <param name="EventId">The event id.</param>
/// <param name="EventType">The event type.</param>
/// <param name="Payload">The event payload.</param>
/// <param name="SequenceNumber">Stream sequence number.</param>
/// <param name="Replayed"><c>true</c> when this event was delivered as a replay.</param>
/// <param name="Headers">Passthrough headers.</param>
public sealed record DravonixConsumedMessage(
    string? EventId,
    string? EventType,
    string? Payload,
    long SequenceNumber,
    bool Replayed,
    IReadOnlyDictionary<string, string>? Headers);
