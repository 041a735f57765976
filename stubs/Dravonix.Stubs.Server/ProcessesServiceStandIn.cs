/*
 * Stand-in for the Dravonix back-end server's processes service, which can't be had here. It only
 * records processes in memory and their status; nothing is run. An unknown process id answers
 * NotFound.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Dravonix.Api.Grpc.Processes;

namespace Dravonix.Stubs.Server;

/// <summary>
/// Create copies the request into a new record with status Starting and the current UTC time; start
/// sets Running and a start time, and kill sets Killed, an exit time and the reason as the error
/// message, each under the one dictionary lock.
/// </summary>
public class ProcessesServiceStandIn : ProcessesService.ProcessesServiceBase
{
    private readonly Dictionary<string, Process> _processes = [];

    public override Task<ProcessResponse> CreateProcess(CreateProcessRequest request, ServerCallContext context)
    {
        var process = new Process
        {
            ProcessId = Guid.NewGuid().ToString(),
            ProcessType = request.ProcessType,
            Name = request.Name,
            Description = request.Description,
            ExecutablePath = request.ExecutablePath,
            TaskType = request.TaskType,
            TaskParameters = request.TaskParameters,
            Arguments = request.Arguments,
            WorkingDirectory = request.WorkingDirectory,
            MaxRestarts = request.MaxRestarts,
            HealthCheckUrl = request.HealthCheckUrl,
            ProcessPriority = request.ProcessPriority,
            ParentJobId = request.ParentJobId,
            ParentWorkflowId = request.ParentWorkflowId,
            Status = ProcessStatus.Starting,
            CreatedOnUtc = Timestamp.FromDateTime(DateTime.UtcNow),
        };
        process.EnvironmentVariables.Add(request.EnvironmentVariables);
        process.Tags.AddRange(request.Tags);
        process.Metadata.Add(request.Metadata);

        lock (_processes)
        {
            _processes[process.ProcessId] = process;
            return Task.FromResult(new ProcessResponse { Process = process.Clone() });
        }
    }

    public override Task<ProcessResponse> GetProcess(GetProcessRequest request, ServerCallContext context)
    {
        lock (_processes)
        {
            return Task.FromResult(new ProcessResponse { Process = Find(request.ProcessId).Clone() });
        }
    }

    public override Task<Empty> StartProcess(GetProcessRequest request, ServerCallContext context)
    {
        lock (_processes)
        {
            var process = Find(request.ProcessId);
            process.Status = ProcessStatus.Running;
            process.StartedOnUtc = Timestamp.FromDateTime(DateTime.UtcNow);
            return Task.FromResult(new Empty());
        }
    }

    public override Task<Empty> KillProcess(KillProcessRequest request, ServerCallContext context)
    {
        lock (_processes)
        {
            var process = Find(request.ProcessId);
            process.Status = ProcessStatus.Killed;
            process.ExitedOnUtc = Timestamp.FromDateTime(DateTime.UtcNow);
            process.ErrorMessage = request.Reason;
            return Task.FromResult(new Empty());
        }
    }

    private Process Find(string processId) => _processes.TryGetValue(processId, out var process)
        ? process
        : throw new RpcException(new Status(StatusCode.NotFound, $"Process {processId} not found"));
}
