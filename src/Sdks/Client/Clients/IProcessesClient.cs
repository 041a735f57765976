using Dravonix.Api.Grpc.Processes;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Client for process operations.
/// </summary>
public interface IProcessesClient
{
    /// <summary>Creates a process.</summary>
    Task<ProcessResponse> CreateProcessAsync(CreateProcessRequest request, CancellationToken cancellationToken = default);

    /// <summary>Gets a process by its ID.</summary>
    Task<ProcessResponse> GetProcessAsync(string processId, CancellationToken cancellationToken = default);

    /// <summary>Starts a process.</summary>
    Task StartProcessAsync(string processId, CancellationToken cancellationToken = default);

    /// <summary>Kills a process, with an optional reason.</summary>
    Task KillProcessAsync(string processId, string? reason = null, CancellationToken cancellationToken = default);
}
