using Dravonix.Sdks.Client.Clients;

namespace Dravonix.Sdks.Client;

/// <summary>
/// Dravonix API client with one sub-client per back-end area.
/// </summary>
public interface IDravonixApiClient
{
    /// <summary>Gets the jobs client.</summary>
    IJobsClient Jobs { get; }

    /// <summary>Gets the workflows client.</summary>
    IWorkflowsClient Workflows { get; }

    /// <summary>Gets the processes client.</summary>
    IProcessesClient Processes { get; }

    /// <summary>Gets the workers client.</summary>
    IWorkersClient Workers { get; }
}
