/*
 * Checks the processes client against a fresh StandIn server per test: a created process is in
 * Starting and fetches back unchanged, starting it moves it to Running with a start time, and
 * killing it records the given reason as its error message.
 */
using Dravonix.Api.Grpc.Processes;

namespace Dravonix.Sdks.Client.Tests;

public class ProcessesClientTests
{
    [Fact]
    public async Task CreatedProcessIsStartingAndCanBeFetched()
    {
        await using var server = await StandIn.StartAsync();
        var request = new CreateProcessRequest
        {
            ProcessType = ProcessType.InternalTask,
            Name = "indexer",
            TaskType = "reindex",
        };

        var created = await server.Api.Processes.CreateProcessAsync(request);
        var fetched = await server.Api.Processes.GetProcessAsync(created.Process.ProcessId);

        Assert.Equal(created.Process, fetched.Process);
        Assert.Equal(ProcessStatus.Starting, fetched.Process.Status);
        Assert.Equal("indexer", fetched.Process.Name);
        Assert.Equal(ProcessType.InternalTask, fetched.Process.ProcessType);
    }

    [Fact]
    public async Task StartedProcessRuns()
    {
        await using var server = await StandIn.StartAsync();
        // Only a name is set; the type and task fields keep their defaults, which these tests do
        // not depend on.
        var processId = (await server.Api.Processes.CreateProcessAsync(new CreateProcessRequest { Name = "p" })).Process.ProcessId;

        await server.Api.Processes.StartProcessAsync(processId);
        var started = await server.Api.Processes.GetProcessAsync(processId);

        Assert.Equal(ProcessStatus.Running, started.Process.Status);
        // The start call must also stamp StartedOnUtc.
        Assert.NotNull(started.Process.StartedOnUtc);
    }

    [Fact]
    public async Task KilledProcessKeepsTheReason()
    {
        await using var server = await StandIn.StartAsync();
        var processId = (await server.Api.Processes.CreateProcessAsync(new CreateProcessRequest { Name = "p" })).Process.ProcessId;

        // Killed directly from Starting, with no start call first; the reason text must end up in
        // ErrorMessage.
        await server.Api.Processes.KillProcessAsync(processId, "hung");
        var killed = await server.Api.Processes.GetProcessAsync(processId);

        Assert.Equal(ProcessStatus.Killed, killed.Process.Status);
        Assert.Equal("hung", killed.Process.ErrorMessage);
    }
}
