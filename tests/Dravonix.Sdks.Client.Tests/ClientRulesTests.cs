using System.Net;
using System.Net.Sockets;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Dravonix.Sdks.Client.Tests;

/// <summary>Argument checks and the retry policy, which the clients apply around every call.</summary>
public class ClientRulesTests
{
    /// <summary>A local address that nothing listens on.</summary>
    private static string ClosedAddress()
    {
        // Port 0 lets the system choose a free port, and stopping the listener releases it, so
        // connections to that port are refused.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return $"http://127.0.0.1:{port}";
    }

    [Fact]
    public async Task BadArgumentsThrowBeforeAnyCall()
    {
        // Any call that reached the network here would fail with an RpcException, so each expected
        // argument exception proves the check came first.
        var address = ClosedAddress();
        await using var services = StandIn.ClientServices(address);
        var jobs = services.GetRequiredService<IDravonixApiClient>().Jobs;
        using var channel = GrpcChannel.ForAddress(address);
        var messaging = new DravonixMessagingClient(channel);
        var message = new DravonixEventMessage { EventId = "e1", EventType = "orders", Payload = "{}" };

        // A whitespace-only string gives ArgumentException, a null gives ArgumentNullException,
        // and attempt 0 is out of range.
        await Assert.ThrowsAsync<ArgumentException>(() => jobs.GetJobAsync(" "));
        await Assert.ThrowsAsync<ArgumentException>(() => jobs.FailJobAsync("j1", " "));
        await Assert.ThrowsAsync<ArgumentNullException>(() => jobs.CompleteJobAsync("j1", null!));
        await Assert.ThrowsAsync<ArgumentException>(() => messaging.SendToDlqAsync(message, " "));
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => messaging.EnqueueRetryAsync("orders", message, 0));
    }

    [Fact]
    public async Task UnreachableServerIsRetriedThenReported()
    {
        var logs = new RetryWarnings();
        // The counter is registered as a logging provider, so the warnings of the client's retry
        // policy reach it.
        await using var services = StandIn.ClientServices(ClosedAddress(), logs);

        var error = await Assert.ThrowsAsync<RpcException>(
            () => services.GetRequiredService<IDravonixApiClient>().Jobs.GetJobAsync("j1"));

        Assert.Equal(StatusCode.Unavailable, error.StatusCode);
        // Two retry warnings mean the call was tried twice more after the first failed attempt
        // before the Unavailable error came back.
        Assert.Equal(2, logs.Count);
    }

    [Fact]
    public async Task NotFoundIsReportedWithoutRetry()
    {
        await using var server = await StandIn.StartAsync();
        var logs = new RetryWarnings();
        await using var services = StandIn.ClientServices(server.BaseUrl, logs);

        var error = await Assert.ThrowsAsync<RpcException>(
            () => services.GetRequiredService<IDravonixApiClient>().Jobs.GetJobAsync("missing"));

        Assert.Equal(StatusCode.NotFound, error.StatusCode);
        // No retry warning shows that NotFound ends the call after one attempt.
        Assert.Equal(0, logs.Count);
    }

    /// <summary>Counts the warnings the retry policy writes before each new attempt.</summary>
    private sealed class RetryWarnings : ILoggerProvider, ILogger
    {
        /// <summary>
        /// Incremented with Interlocked so that log calls made at the same time do not lose counts.
        /// </summary>
        private int _count;

        public int Count => _count;

        /// <summary>
        /// One instance serves as the logger for every category, so all warnings add to the same
        /// count.
        /// </summary>
        public ILogger CreateLogger(string categoryName) => this;

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            // The message is formatted to find the word, and only Warning entries containing it
            // are counted.
            if (logLevel == LogLevel.Warning && formatter(state, exception).Contains("retrying"))
            {
                Interlocked.Increment(ref _count);
            }
        }

        public void Dispose()
        {
        }
    }
}
