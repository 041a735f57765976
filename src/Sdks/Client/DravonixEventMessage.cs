using System.Collections.Generic;

namespace Dravonix.Sdks.Client;

/// <summary>
/// Language-neutral event envelope.
/// </summary>
public sealed record DravonixEventMessage
{
    /// <summary>Caller-generated opaque ID; duplicate publish of the same ID is idempotent.</summary>
    public required string EventId { get; init; }

    /// <summary>Semantic noun describing the event.</summary>
    public required string EventType { get; init; }

    /// <summary>Opaque UTF-8 payload.</summary>
    public required string Payload { get; init; }

    /// <summary>Optional deduplication key.</summary>
    public string? DedupKey { get; init; }

    /// <summary>For routing/attribution; Dravonix does not interpret it.</summary>
    public string? TenantId { get; init; }

    /// <summary>Producer identification; passthrough.</summary>
    public string? SourceId { get; init; }

    /// <summary>Passthrough headers for consumers.</summary>
    public IReadOnlyDictionary<string, string> Metadata { get; init; } = new Dictionary<string, string>();
}
