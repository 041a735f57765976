using Dravonix.Common.Workers.Requests;
using Dravonix.Common.Workers.Responses;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Client for worker operations.
/// </summary>
public interface IWorkersClient
{
    /// <summary>Registers a worker.</summary>
    Task RegisterAsync(WorkerRegistrationRequest request, CancellationToken cancellationToken = default);

    /// <summary>Unregisters a worker.</summary>
    Task UnregisterAsync(string workerId, CancellationToken cancellationToken = default);

    /// <summary>Sends a heartbeat for a worker.</summary>
    Task SendHeartbeatAsync(string workerId, CancellationToken cancellationToken = default);

    /// <summary>Gets the registered workers, of one queue when a name is given.</summary>
    Task<List<WorkerInfoResponse>> GetActiveWorkersAsync(string? queueName = null, CancellationToken cancellationToken = default);

    /// <summary>Gets a worker, or <c>null</c> when it is not found.</summary>
    Task<WorkerInfoResponse?> GetWorkerAsync(string workerId, CancellationToken cancellationToken = default);
}
