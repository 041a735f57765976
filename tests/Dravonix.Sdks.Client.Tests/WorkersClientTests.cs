/*
 * Exercises the workers client against a fresh StandIn server: registration and fetch, heartbeats
 * setting a timestamp, listing active workers with an optional queue filter, unregistering, and
 * worker ids that must stay a single path segment.
 */
using Dravonix.Common.Workers.Requests;
using Microsoft.Extensions.DependencyInjection;

namespace Dravonix.Sdks.Client.Tests;

public class WorkersClientTests
{
    [Fact]
    public async Task RegisteredWorkerCanBeFetchedAndSendsHeartbeats()
    {
        await using var server = await StandIn.StartAsync();
        var workers = server.Api.Workers;

        await workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "w1", QueueName = "emails" });
        var registered = await workers.GetWorkerAsync("w1");
        await workers.SendHeartbeatAsync("w1");
        var beaten = await workers.GetWorkerAsync("w1");

        Assert.Equal("emails", registered!.QueueName);
        // Registration alone leaves LastHeartbeatUtc null; only the heartbeat sets it.
        Assert.Null(registered.LastHeartbeatUtc);
        Assert.NotNull(beaten!.LastHeartbeatUtc);
    }

    [Fact]
    public async Task ActiveWorkersAreListedAndFilteredByQueue()
    {
        await using var server = await StandIn.StartAsync();
        var workers = server.Api.Workers;
        await workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "w1", QueueName = "emails" });
        await workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "w2", QueueName = "reports" });

        var all = await workers.GetActiveWorkersAsync();
        var reports = await workers.GetActiveWorkersAsync("reports");

        // Order() keeps the check independent of the order in which the server lists workers.
        Assert.Equal(["w1", "w2"], all.Select(worker => worker.WorkerId).Order());
        Assert.Equal("w2", Assert.Single(reports).WorkerId);
    }

    [Fact]
    public async Task UnregisteredWorkerIsNoLongerFound()
    {
        await using var server = await StandIn.StartAsync();
        await server.Api.Workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "w1", QueueName = "emails" });

        await server.Api.Workers.UnregisterAsync("w1");

        // An unknown id reads back as null and does not make the call throw.
        Assert.Null(await server.Api.Workers.GetWorkerAsync("w1"));
    }

    [Fact]
    public async Task WorkerIdStaysOneSegmentUnderABaseUrlWithATrailingSlash()
    {
        await using var server = await StandIn.StartAsync();
        // A second client on the same server, whose base URL ends in a slash, so joining paths
        // under that base is exercised.
        await using var services = StandIn.ClientServices(server.BaseUrl + "/");
        var workers = services.GetRequiredService<IDravonixApiClient>().Workers;
        await workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "gpu", QueueName = "emails" });
        await workers.RegisterAsync(new WorkerRegistrationRequest { WorkerId = "gpu#1", QueueName = "emails" });

        // In a URL an unescaped # starts the fragment, so if the id were not kept as one segment
        // this call could address gpu; the asserts check that gpu survives and only gpu#1 is gone.
        await workers.UnregisterAsync("gpu#1");

        Assert.NotNull(await workers.GetWorkerAsync("gpu"));
        Assert.Null(await workers.GetWorkerAsync("gpu#1"));
    }
}
