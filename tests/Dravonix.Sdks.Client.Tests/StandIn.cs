using Dravonix.Sdks.Client.Configuration;
using Dravonix.Stubs.Server;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Dravonix.Sdks.Client.Tests;

/// <summary>
/// The stand-in server on a free local port, with the SDK clients joined to it as a caller joins
/// them: IDravonixApiClient from AddDravonixApiClient, and DravonixMessagingClient on a GrpcChannel.
/// </summary>
public sealed class StandIn : IAsyncDisposable
{
    private readonly WebApplication _app;
    private readonly ServiceProvider _services;
    private readonly GrpcChannel _channel;

    private StandIn(WebApplication app)
    {
        _app = app;
        BaseUrl = app.Urls.Single();
        _services = ClientServices(BaseUrl);
        Api = _services.GetRequiredService<IDravonixApiClient>();
        _channel = GrpcChannel.ForAddress(BaseUrl);
        Messaging = new DravonixMessagingClient(_channel);
    }

    public string BaseUrl { get; }

    public IDravonixApiClient Api { get; }

    public DravonixMessagingClient Messaging { get; }

    public static async Task<StandIn> StartAsync()
    {
        var app = StandInServer.Create(["--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning"]);
        await app.StartAsync();
        return new StandIn(app);
    }

    /// <summary>Registers the client with small retry delays, and the given log sink if any.</summary>
    public static ServiceProvider ClientServices(string baseUrl, ILoggerProvider? logs = null)
        => new ServiceCollection()
            .AddLogging(logging =>
            {
                if (logs is not null)
                {
                    logging.AddProvider(logs).SetMinimumLevel(LogLevel.Trace);
                }
            })
            .AddDravonixApiClient(options =>
            {
                options.BaseUrl = baseUrl;
                options.MaxRetries = 2;
                options.InitialRetryDelayMs = 10;
            })
            .BuildServiceProvider();

    /// <summary>
    /// Opens the stream and publishes until its first message arrives: the server opens a
    /// subscription only some time after the first read, and what it misses before is not replayed.
    /// </summary>
    public static async Task<DravonixConsumedMessage> ReceiveFirstAsync(
        IAsyncEnumerable<DravonixConsumedMessage> stream,
        Func<Task> publish)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        await using var messages = stream.GetAsyncEnumerator(timeout.Token);
        var next = messages.MoveNextAsync().AsTask();
        while (!next.IsCompleted)
        {
            await publish();
            await Task.WhenAny(next, Task.Delay(100));
        }

        Assert.True(await next);
        return messages.Current;
    }

    public async ValueTask DisposeAsync()
    {
        Messaging.Dispose();
        _channel.Dispose();
        await _services.DisposeAsync();
        await _app.DisposeAsync();
    }
}
