/*
 * Checks the pure helpers of DravonixMessagingMapper: dead-letter and retry suffixes, how a
 * publish request merges reserved headers over caller metadata, how a retry copy is built, and how
 * retry headers are read back from a consumed message.
 */
namespace Dravonix.Sdks.Client.Tests;

public class DravonixMessagingMapperTests
{
    /// <summary>
    /// The metadata already holds caller values under dedup_key and dlq_reason, which the reserved
    /// values must replace, and an ordinary trace entry that must pass through untouched.
    /// </summary>
    private static DravonixEventMessage Message(string eventType = "orders") => new()
    {
        EventId = "e1",
        EventType = eventType,
        Payload = "{}",
        Metadata = new Dictionary<string, string> { ["dedup_key"] = "user", ["dlq_reason"] = "user", ["trace"] = "t" },
    };

    [Fact]
    public void ReservedSuffixesAreNotAddedTwice()
    {
        Assert.Equal("orders.dlq", DravonixMessagingMapper.DlqEventType("orders"));
        Assert.Equal("orders.dlq", DravonixMessagingMapper.DlqEventType("orders.dlq"));
        Assert.Equal("orders.retry", DravonixMessagingMapper.RetryEventType("orders"));
        Assert.Equal("orders.retry", DravonixMessagingMapper.RetryEventType("orders.retry"));
    }

    [Fact]
    public void ReservedHeadersWinOverUserMetadata()
    {
        // The with-expression gives a copy carrying a dedup key; passing dlqReason is what makes
        // this a dead-letter publish, hence orders.dlq.
        var request = DravonixMessagingMapper.ToPublishRequest(Message() with { DedupKey = "k" }, dlqReason: "bad");

        Assert.Equal("orders.dlq", request.EventType);
        Assert.Equal("k", request.Metadata[DravonixMessagingMapper.DedupKeyHeader]);
        Assert.Equal("bad", request.Metadata[DravonixMessagingMapper.DlqReasonHeader]);
        Assert.Equal("t", request.Metadata["trace"]);
    }

    [Fact]
    public void RetryMessageFallsBackToEventIdAndLeavesTheOriginalUnchanged()
    {
        var original = Message();

        var retry = DravonixMessagingMapper.ToRetryMessage("orders", original, 2);

        Assert.Equal("e1", retry.DedupKey);
        Assert.Equal("orders.retry", retry.EventType);
        // Attempt 2 gives 5000, the same 5 seconds NextDelay(2) returns, written in milliseconds.
        Assert.Equal("5000", retry.Metadata[DravonixMessagingMapper.RetryNextBackoffHeader]);
        Assert.Null(original.DedupKey);
        Assert.False(original.Metadata.ContainsKey(DravonixMessagingMapper.RetryAttemptHeader));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("two")]
    public void RetryAttemptIsZeroWhenAbsentOrNotANumber(string? header)
    {
        // Null gives an empty header map; "two" is present but not an integer, and both must read
        // as attempt 0.
        var headers = header is null ? [] : new Dictionary<string, string> { ["retry_attempt"] = header };

        var attempt = DravonixMessagingMapper.RetryAttempt(new DravonixConsumedMessage("e1", "orders.retry", "{}", 1, false, headers));

        Assert.Equal(0, attempt);
    }

    [Fact]
    public void RetryHeadersReadAsAbsentWhenTheMessageHasNoHeaders()
    {
        var message = new DravonixConsumedMessage("e1", "orders.retry", "{}", 1, false, null);

        Assert.Equal(0, DravonixMessagingMapper.RetryAttempt(message));
        Assert.Null(DravonixMessagingMapper.RetryTopic(message));
    }
}
