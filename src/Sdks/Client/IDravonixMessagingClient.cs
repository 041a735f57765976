namespace Dravonix.Sdks.Client;

/// <summary>
/// Dravonix publish/subscribe messaging client.
/// </summary>
public interface IDravonixMessagingClient
{
    /// <summary>Publishes an event.</summary>
    Task<DravonixPublishReceipt> PublishEventAsync(DravonixEventMessage message, CancellationToken cancellationToken = default);

    /// <summary>Publishes an event and reports whether the server confirmed it.</summary>
    Task<DravonixPublishReceipt> PublishDurableAsync(DravonixEventMessage message, CancellationToken cancellationToken = default);

    /// <summary>Publishes an event to its <c>{type}.dlq</c> topic with the reason; <c>false</c> when the call fails.</summary>
    Task<bool> SendToDlqAsync(DravonixEventMessage message, string reason, CancellationToken cancellationToken = default);

    /// <summary>Publishes an event to <c>{topic}.retry</c> for the given attempt; <c>false</c> when the call fails.</summary>
    Task<bool> EnqueueRetryAsync(string topic, DravonixEventMessage message, int attempt, CancellationToken cancellationToken = default);

    /// <summary>Streams the events published to <c>{topic}.retry</c>.</summary>
    IAsyncEnumerable<DravonixConsumedMessage> PollRetriesAsync(string topic, CancellationToken cancellationToken = default);

    /// <summary>Streams the events of the given types (all when none) and tenant (any when none).</summary>
    IAsyncEnumerable<DravonixConsumedMessage> SubscribeEventsAsync(IEnumerable<string>? eventTypes = null, string? tenantId = null, CancellationToken cancellationToken = default);
}
