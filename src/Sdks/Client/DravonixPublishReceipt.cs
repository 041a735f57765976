namespace Dravonix.Sdks.Client;

/// <summary>
/// Publish acceptance result.
/// </summary>
/// <param name="EventId">Echo of the event id.</param>
/// <param name="SequenceNumber">Stream sequence number.</param>
/// <param name="Duplicate"><c>true</c> iff this event_id was previously accepted.</param>
/// <param name="Delivered">Best-effort delivery result.</param>
public sealed record DravonixPublishReceipt(string EventId, long SequenceNumber, bool Duplicate, bool Delivered);
