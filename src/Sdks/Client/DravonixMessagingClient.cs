/*
 * Wraps a gRPC event-streaming client built on a caller-supplied channel and turns SDK messages
 * into PublishEvent and Subscribe calls through DravonixMessagingMapper. Every publish path,
 * including dead-letter and retry, ends in PublishCoreAsync, which maps the message, awaits the
 * unary call and maps the response into a receipt. The durable flag only changes how that receipt
 * is built. Subscriptions are async iterators that open the server stream on first enumeration and
 * dispose it when enumeration ends.
 */
namespace Dravonix.Sdks.Client;

using Grpc.Core;

using Grpc.Net.Client;

using Dravonix.Api.Grpc.Events;

/// <summary>
/// Cliente de mensajería publish/subscribe de Dravonix que opera a través del
/// <c>EventStreamingService</c> gRPC multiplexado sobre el mismo canal que el
/// resto de servicios Dravonix (no abre un puerto dedicado). El stream se
/// devuelve como <see cref="IAsyncEnumerable{T}"/> para consumirlo con
/// <c>await foreach</c>. La publicación durable usa el mismo
/// <c>PublishEvent</c>; <see cref="SendToDlqAsync"/>
/// y <see cref="EnqueueRetryAsync"/> publican a los topics reservados
/// <c>{topic}.dlq</c> / <c>{topic}.retry</c>, que el subscriber consume
/// directamente con <see cref="PollRetriesAsync"/>/ <see cref="SubscribeEventsAsync"/>.
/// </summary>
public sealed class DravonixMessagingClient : IDravonixMessagingClient, IDisposable
{
    private readonly EventStreamingService.EventStreamingServiceClient _events;

    /// <summary>Crea el cliente sobre el canal gRPC ya validado por el caller.</summary>
    public DravonixMessagingClient(GrpcChannel channel)
    {
        // The channel itself is not stored; only the generated client is kept, and Dispose leaves
        // the channel to its owner.
        ArgumentNullException.ThrowIfNull(channel);
        _events = new EventStreamingService.EventStreamingServiceClient(channel);
    }

    /// <inheritdoc />
    public Task<DravonixPublishReceipt> PublishEventAsync(DravonixEventMessage message, CancellationToken cancellationToken = default)
        => PublishCoreAsync(message, isDurable: false, dlqReason: null, cancellationToken);

    /// <inheritdoc />
    public Task<DravonixPublishReceipt> PublishDurableAsync(DravonixEventMessage message, CancellationToken cancellationToken = default)
        => PublishCoreAsync(message, isDurable: true, dlqReason: null, cancellationToken);

    /// <inheritdoc />
    public async Task<bool> SendToDlqAsync(DravonixEventMessage message, string reason, CancellationToken cancellationToken = default)
    {
        // A non-null reason is what makes the mapper route to {eventType}.dlq and set the
        // dlq_reason header, so it must be present and non-blank.
        ArgumentException.ThrowIfNullOrWhiteSpace(reason);

        // Only RpcException is caught, so a gRPC failure returns false, while argument exceptions
        // from mapping still propagate.
        try
        {
            var receipt = await PublishCoreAsync(
                message,
                isDurable: true,
                dlqReason: reason,
                cancellationToken).ConfigureAwait(false);
            return receipt.Delivered;
        }
        catch (RpcException)
        {
            return false;
        }
    }

    /// <inheritdoc />
    public Task<bool> EnqueueRetryAsync(string topic, DravonixEventMessage message, int attempt, CancellationToken cancellationToken = default)
        => EnqueueRetryCoreAsync(topic, message, attempt, cancellationToken);

    private async Task<bool> EnqueueRetryCoreAsync(
        string topic,
        DravonixEventMessage message,
        int attempt,
        CancellationToken ct)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(topic);
        ArgumentNullException.ThrowIfNull(message);
        // Attempt numbers start at 1; zero or a negative value throws before anything is sent.
        ArgumentOutOfRangeException.ThrowIfLessThan(attempt, 1);

        try
        {
            // Example: topic orders and attempt 2 publish with event type orders.retry and the
            // header retry_attempt set to 2; mapper validation errors are not RpcException and
            // still throw.
            var retryMessage = DravonixMessagingMapper.ToRetryMessage(topic, message, attempt);
            var receipt = await PublishCoreAsync(retryMessage, isDurable: true, dlqReason: null, ct).ConfigureAwait(false);
            return receipt.Delivered;
        }
        catch (RpcException)
        {
            return false;
        }
    }

    private async Task<DravonixPublishReceipt> PublishCoreAsync(
        DravonixEventMessage message,
        bool isDurable,
        string? dlqReason,
        CancellationToken ct)
    {
        ArgumentNullException.ThrowIfNull(message);

        // A null dlqReason keeps message.EventType, while a non-null one switches to the .dlq
        // topic.
        var request = DravonixMessagingMapper.ToPublishRequest(message, dlqReason);
        var response = await _events.PublishEventAsync(request, cancellationToken: ct).ConfigureAwait(false);
        return DravonixMessagingMapper.ToReceipt(response, message.EventId, isDurable);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // El canal gRPC compartido no pertenece a este cliente; no lo cierra.
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<DravonixConsumedMessage> PollRetriesAsync(
        string topic,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(topic);

        // Los retries se publican al topic reservado `{topic}.retry` (ver DravonixMessagingMapper);
        // el subscriber los consume pasando ese mismo valor como event type exacto al Subscribe server-side.
        var retryAddress = DravonixMessagingMapper.RetryEventType(topic);

        // No tenant id is passed, so the request carries no tenant filter; the same token cancels
        // the inner stream.
        await foreach (var message in SubscribeEventsAsync(new[] { retryAddress }, cancellationToken: cancellationToken))
        {
            yield return message;
        }
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<DravonixConsumedMessage> SubscribeEventsAsync(
        IEnumerable<string>? eventTypes = null,
        string? tenantId = null,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Nothing runs until the caller starts enumerating; the using disposes the streaming call
        // when the loop completes, throws or is left early.
        using var call = _events.Subscribe(
            DravonixMessagingMapper.ToSubscribeRequest(eventTypes, tenantId),
            cancellationToken: cancellationToken);

        await foreach (var streamEvent in call.ResponseStream.ReadAllAsync(cancellationToken))
        {
            yield return DravonixMessagingMapper.ToConsumedMessage(streamEvent);
        }
    }
}
