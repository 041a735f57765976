/*
 * Converts between SDK message records and the generated gRPC request and response types, and owns
 * the naming and header rules for the dead-letter and retry topics. Publishing goes through
 * ToPublishRequest, which picks the target event type and writes reserved headers before user
 * metadata. Retries first pass through ToRetryMessage, which rewrites the event type and stamps
 * attempt, topic and backoff headers. On the consuming side, ToConsumedMessage copies stream
 * events into SDK messages, and RetryAttempt and RetryTopic read the retry headers back.
 */
namespace Dravonix.Sdks.Client;

using Dravonix.Api.Grpc.Events;

/// <summary>
/// Mapeo puro entre los tipos del SDK (<see cref="IDravonixMessagingClient"/>) y
/// los tipos gRPC de <c>Dravonix.Api.Grpc.Events</c>, extraído del
/// <see cref="DravonixMessagingClient"/> para cubrir la lógica de mapeo sin
/// necesidad de un canal gRPC real en pruebas unitarias.
/// </summary>
public static class DravonixMessagingMapper
{
    /// <summary>Header opcional de deduplicación aplicado a todo publish/retry/DLQ.</summary>
    public const string DedupKeyHeader = "dedup_key";

    /// <summary>Header que indica el número de intento actual de un retry.</summary>
    public const string RetryAttemptHeader = "retry_attempt";

    /// <summary>Header que indica el topic original del mensaje bajo retry.</summary>
    public const string RetryTopicHeader = "retry_topic";

    /// <summary>Header que indica el delay calculado para el siguiente intento de un retry.</summary>
    public const string RetryNextBackoffHeader = "retry_next_backoff_ms";

    /// <summary>Header con la razón legible por la que un mensaje fue a la DLQ.</summary>
    public const string DlqReasonHeader = "dlq_reason";

    /// <summary>Sufijo reservado para el topic Dead Letter: <c>{topic}.dlq</c>.</summary>
    public const string DlqSuffix = ".dlq";

    /// <summary>Sufijo reservado para el topic de Retries: <c>{topic}.retry</c>.</summary>
    public const string RetrySuffix = ".retry";

    /// <summary>
    /// Construye la request gRPC <c>PublishEvent</c> a partir de un mensaje del
    /// SDK. Cuando <paramref name="dlqReason"/> no es null, enruta el mensaje
    /// al topic <c>{eventType}.dlq</c> y añade el header <see cref="DlqReasonHeader"/>.
    /// </summary>
    public static PublishEventRequest ToPublishRequest(DravonixEventMessage message, string? dlqReason = null)
    {
        ArgumentNullException.ThrowIfNull(message);
        // EventId, EventType and Payload are mandatory; TenantId, SourceId and DedupKey may be
        // absent.
        ArgumentException.ThrowIfNullOrWhiteSpace(message.EventId);
        ArgumentException.ThrowIfNullOrWhiteSpace(message.EventType);
        ArgumentNullException.ThrowIfNull(message.Payload);

        // Example: with a reason, EventType orders gives orders.dlq, and a message already typed
        // orders.dlq stays orders.dlq, so it is not suffixed twice.
        var eventType = dlqReason is null
            ? message.EventType
            : DlqEventType(message.EventType);

        var request = new PublishEventRequest
        {
            EventId = message.EventId,
            EventType = eventType,
            Payload = message.Payload,
            TtlDays = 0, // el background de expiración server-side usa su default configurado
        };

        // Blank tenant or source ids are skipped, which leaves the protobuf fields at their
        // defaults instead of sending whitespace.
        if (!string.IsNullOrWhiteSpace(message.TenantId))
        {
            request.TenantId = message.TenantId;
        }

        if (!string.IsNullOrWhiteSpace(message.SourceId))
        {
            request.SourceId = message.SourceId;
        }

        // Reserved headers are written first with the indexer. User metadata is then added with
        // TryAdd, which keeps an existing key, so a user entry named dedup_key or dlq_reason is
        // dropped when the reserved one is set.
        if (message.DedupKey is not null)
        {
            request.Metadata[DedupKeyHeader] = message.DedupKey;
        }

        if (dlqReason is not null)
        {
            request.Metadata[DlqReasonHeader] = dlqReason;
        }

        foreach (var (key, value) in message.Metadata)
        {
            request.Metadata.TryAdd(key, value);
        }

        return request;
    }

    /// <summary>Convierte la respuesta gRPC <c>PublishEvent</c> en un <see cref="DravonixPublishReceipt"/> del SDK.</summary>
    public static DravonixPublishReceipt ToReceipt(PublishEventResponse response, string eventId, bool isDurable)
    {
        ArgumentNullException.ThrowIfNull(response);

        // Only a durable publish with a positive sequence number counts as confirmed. Example:
        // durable with sequence 42 gives true, while non-durable with 42 or durable with 0 gives
        // false.
        var transportConfirmed = isDurable && response.Event.SequenceNumber > 0;

        return new DravonixPublishReceipt(
            eventId,
            response.Event.SequenceNumber,
            response.Duplicate,
            transportConfirmed);
    }

    /// <summary>Construye la request gRPC <c>Subscribe</c>. Sin <paramref name="eventTypes"/> suscribe a todos los eventos del tenant.</summary>
    public static SubscribeRequest ToSubscribeRequest(IEnumerable<string>? eventTypes, string? tenantId)
    {
        var request = new SubscribeRequest();

        if (!string.IsNullOrWhiteSpace(tenantId))
        {
            request.TenantId = tenantId;
        }

        if (eventTypes is not null)
        {
            // Types are added as given, with no trimming or removal of duplicate or blank entries.
            foreach (var eventType in eventTypes)
            {
                request.EventTypes.Add(eventType);
            }
        }

        return request;
    }

    /// <summary>
    /// Convierte un mensaje del stream gRPC <c>Subscribe</c> en el mensaje del SDK.
    /// Los eventos con <c>replayed = true</c> llegan intactos a través del mismo
    /// mapeo: el consumer debe tratarlos como idempotentes.
    /// </summary>
    public static DravonixConsumedMessage ToConsumedMessage(EventStream streamEvent)
    {
        ArgumentNullException.ThrowIfNull(streamEvent);

        // Headers are copied into a new Dictionary, so changes the consumer makes do not touch the
        // protobuf message.
        return new DravonixConsumedMessage(
            streamEvent.EventId,
            streamEvent.EventType,
            streamEvent.Payload,
            streamEvent.SequenceNumber,
            streamEvent.Replayed,
            new Dictionary<string, string>(streamEvent.Metadata));
    }

    /// <summary>
    /// Topic reservado de Dead Letter para un topic de negocio: <c>{topic}.dlq</c>.
    /// </summary>
    public static string DlqEventType(string eventType)
    {
        // The comparison is ordinal and case-sensitive, so orders.DLQ becomes orders.DLQ.dlq.
        return eventType.EndsWith(DlqSuffix, StringComparison.Ordinal)
            ? eventType
            : eventType + DlqSuffix;
    }

    /// <summary>
    /// Topic reservado de Retries para un topic de negocio: <c>{topic}.retry</c>.
    /// Un subscriber puede consumir los reintentos pendientes como un
    /// riel más del mismo bus.
    /// </summary>
    public static string RetryEventType(string topic)
    {
        // A topic already ending in .retry is returned unchanged, so orders.retry stays
        // orders.retry and repeated calls give the same result.
        return topic.EndsWith(RetrySuffix, StringComparison.Ordinal)
            ? topic
            : topic + RetrySuffix;
    }

    /// <summary>
    /// Prepara un mensaje para ser publicado al rail de Retries
    /// (<see cref="RetryEventType"/>): conserva la identidad de
    /// deduplicación e inyecta todo el contexto que un subscriber necesita para
    /// re-despachar el mensaje al <c>topic</c> original más tarde.
    /// </summary>
    public static DravonixEventMessage ToRetryMessage(string topic, DravonixEventMessage message, int attempt)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(topic);
        ArgumentNullException.ThrowIfNull(message);
        ArgumentOutOfRangeException.ThrowIfLessThan(attempt, 1);

        // The original metadata is copied first and the retry headers are set afterwards, so
        // values left over from an earlier attempt are overwritten. Invariant culture keeps the
        // numbers free of culture-specific formatting, and the cast to long drops fractional
        // milliseconds.
        var metadata = new Dictionary<string, string>(message.Metadata)
        {
            [RetryAttemptHeader] = attempt.ToString(System.Globalization.CultureInfo.InvariantCulture),
            [RetryTopicHeader] = topic,
            // Snapshot informativo para el subscriber: el delay que corresponde esperar ANTES del intento
            // `attempt` (equivale a DravonixRetrySchedule.NextDelay(attempt)).
            [RetryNextBackoffHeader] = ((long)DravonixRetrySchedule.NextDelay(attempt).TotalMilliseconds).ToString(
                System.Globalization.CultureInfo.InvariantCulture),
        };

        // The with expression returns a new record and leaves the caller's message unchanged. When
        // no dedup key was set, falling back to EventId gives every retry of one event the same
        // key. EventType is derived from the topic argument, not from the message's own type.
        return message with
        {
            EventType = RetryEventType(topic),
            DedupKey = message.DedupKey ?? message.EventId,
            Metadata = metadata,
        };
    }

    /// <summary>Extrae el <c>retry_attempt</c> de un mensaje consumido desde el rail de Retries (0 si no está presente).</summary>
    public static int RetryAttempt(DravonixConsumedMessage message)
    {
        // Missing headers, a missing header or one that is not a valid integer yield 0, so a
        // message that never went through ToRetryMessage reads as attempt 0.
        return message.Headers is not null && message.Headers.TryGetValue(RetryAttemptHeader, out var value) && int.TryParse(value, out var attempt)
            ? attempt
            : 0;
    }

    /// <summary>Extrae el <c>retry_topic</c> (topic original del negocio) de un mensaje del rail de Retries, o <c>null</c> si no está presente.</summary>
    public static string? RetryTopic(DravonixConsumedMessage message)
    {
        return message.Headers is not null && message.Headers.TryGetValue(RetryTopicHeader, out var value) ? value : null;
    }
}
