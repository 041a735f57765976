namespace Dravonix.Sdks.Client.Tests;

public class DravonixMessagingClientTests
{
    /// <summary>
    /// A fresh GUID for each message keeps separate calls from being matched as duplicates by event
    /// ID.
    /// </summary>
    private static DravonixEventMessage Message(string eventType, string payload = "{}", string? tenantId = null)
        => new() { EventId = Guid.NewGuid().ToString(), EventType = eventType, Payload = payload, TenantId = tenantId };

    [Fact]
    public async Task PublishIsSequencedButNotConfirmed()
    {
        await using var server = await StandIn.StartAsync();

        var receipt = await server.Messaging.PublishEventAsync(Message("orders.created"));

        Assert.True(receipt.SequenceNumber > 0);
        Assert.False(receipt.Delivered);
        Assert.False(receipt.Duplicate);
    }

    [Fact]
    public async Task DurablePublishIsDeliveredOnceAndThenDuplicate()
    {
        await using var server = await StandIn.StartAsync();
        var message = Message("orders.created");

        var first = await server.Messaging.PublishDurableAsync(message);
        var again = await server.Messaging.PublishDurableAsync(message);

        Assert.True(first.Delivered);
        Assert.False(first.Duplicate);
        Assert.True(again.Duplicate);
        // The duplicate answer carries the stored event, so its sequence number is the first one,
        // say 1 and 1, not 1 and 2.
        Assert.Equal(first.SequenceNumber, again.SequenceNumber);
    }

    [Fact]
    public async Task DeadLetterArrivesOnDlqTopicWithReason()
    {
        await using var server = await StandIn.StartAsync();

        var received = await StandIn.ReceiveFirstAsync(
            server.Messaging.SubscribeEventsAsync(["orders.dlq"]),
            async () => Assert.True(await server.Messaging.SendToDlqAsync(Message("orders"), "bad payload")));

        Assert.Equal("orders.dlq", received.EventType);
        // The reason is read back from the headers under the mapper's dead-letter reason key.
        Assert.Equal("bad payload", received.Headers![DravonixMessagingMapper.DlqReasonHeader]);
    }

    [Fact]
    public async Task EnqueuedRetryIsPolledWithAttemptAndTopic()
    {
        await using var server = await StandIn.StartAsync();

        var received = await StandIn.ReceiveFirstAsync(
            server.Messaging.PollRetriesAsync("orders"),
            async () => Assert.True(await server.Messaging.EnqueueRetryAsync("orders", Message("orders"), 2)));

        Assert.Equal("orders.retry", received.EventType);
        // The mapper reads the attempt number and the original topic back from the received
        // message.
        Assert.Equal(2, DravonixMessagingMapper.RetryAttempt(received));
        Assert.Equal("orders", DravonixMessagingMapper.RetryTopic(received));
    }

    [Fact]
    public async Task SubscriptionGetsOnlyItsTypeAndTenant()
    {
        await using var server = await StandIn.StartAsync();
        var messaging = server.Messaging;

        // Each round publishes the two events the filters must drop before the one they must let through.
        var received = await StandIn.ReceiveFirstAsync(
            messaging.SubscribeEventsAsync(["orders.created"], tenantId: "t1"),
            async () =>
            {
                await messaging.PublishEventAsync(Message("orders.created", "other tenant", "t2"));
                await messaging.PublishEventAsync(Message("orders.updated", "other type", "t1"));
                await messaging.PublishEventAsync(Message("orders.created", "match", "t1"));
            });

        // Only the third event has the payload "match", so it proves both filters let through the
        // first event that fits.
        Assert.Equal("match", received.Payload);
    }
}
