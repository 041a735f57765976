/*
 * Stand-in for the Dravonix back-end server's event streaming service, which can't be had here.
 * Only PublishEvent and Subscribe, the two calls the SDK makes, are served; the others are left to
 * the generated base class. Events are kept in memory and pushed to the open Subscribe streams.
 */
using System.Threading.Channels;
using Grpc.Core;
using Dravonix.Api.Grpc.Events;

namespace Dravonix.Stubs.Server;

public class EventStreamingServiceStandIn : EventStreamingService.EventStreamingServiceBase
{
    private const string DedupKeyHeader = "dedup_key";

    private readonly object _gate = new();
    private readonly Dictionary<(string EventType, string DedupKey), EventStream> _accepted = [];
    private readonly List<(SubscribeRequest Filter, ChannelWriter<EventStream> Writer)> _subscribers = [];
    private long _lastSequenceNumber;

    public override Task<PublishEventResponse> PublishEvent(PublishEventRequest request, ServerCallContext context)
    {
        var eventId = request.HasEventId ? request.EventId : Guid.NewGuid().ToString();
        var dedupKey = request.Metadata.TryGetValue(DedupKeyHeader, out var key) ? key : eventId;

        lock (_gate)
        {
            // A publish seen before answers with the stored event and is not delivered again.
            if (_accepted.TryGetValue((request.EventType, dedupKey), out var stored))
            {
                return Task.FromResult(new PublishEventResponse { Event = stored.Clone(), Duplicate = true });
            }

            var streamEvent = new EventStream
            {
                EventId = eventId,
                EventType = request.EventType,
                Payload = request.Payload,
                TenantId = request.TenantId,
                SequenceNumber = ++_lastSequenceNumber,
            };
            if (request.HasSourceId)
            {
                streamEvent.SourceId = request.SourceId;
            }

            streamEvent.Metadata.Add(request.Metadata);
            _accepted[(request.EventType, dedupKey)] = streamEvent;

            foreach (var (filter, writer) in _subscribers.Where(s => Matches(s.Filter, streamEvent)))
            {
                writer.TryWrite(streamEvent.Clone());
            }

            return Task.FromResult(new PublishEventResponse { Event = streamEvent.Clone(), Duplicate = false });
        }
    }

    public override async Task Subscribe(
        SubscribeRequest request,
        IServerStreamWriter<EventStream> responseStream,
        ServerCallContext context)
    {
        var channel = Channel.CreateUnbounded<EventStream>();
        lock (_gate)
        {
            _subscribers.Add((request, channel.Writer));
        }

        try
        {
            // The stream stays open until the client cancels the call.
            await foreach (var streamEvent in channel.Reader.ReadAllAsync(context.CancellationToken))
            {
                await responseStream.WriteAsync(streamEvent);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            lock (_gate)
            {
                _subscribers.RemoveAll(s => s.Writer == channel.Writer);
            }
        }
    }

    private static bool Matches(SubscribeRequest filter, EventStream streamEvent)
        => (filter.TenantId.Length == 0 || filter.TenantId == streamEvent.TenantId)
            && (filter.EventTypes.Count == 0 || filter.EventTypes.Contains(streamEvent.EventType));
}
