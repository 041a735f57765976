using Dravonix.Api.Grpc.Jobs;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Client for job operations.
/// </summary>
public interface IJobsClient
{
    /// <summary>Creates a job.</summary>
    Task<JobResponse> CreateJobAsync(CreateJobRequest request, CancellationToken cancellationToken = default);

    /// <summary>Gets a job by its ID.</summary>
    Task<JobResponse> GetJobAsync(string jobId, CancellationToken cancellationToken = default);

    /// <summary>Gets up to <paramref name="limit"/> jobs in the given status (pending when none is given).</summary>
    Task<GetJobsResponse> GetPendingJobsAsync(int limit = 100, JobStatus? statusFilter = null, CancellationToken cancellationToken = default);

    /// <summary>Marks a job as running.</summary>
    Task StartJobAsync(string jobId, CancellationToken cancellationToken = default);

    /// <summary>Marks a job as completed with its result.</summary>
    Task CompleteJobAsync(string jobId, string result, CancellationToken cancellationToken = default);

    /// <summary>Marks a job as failed with an error message.</summary>
    Task FailJobAsync(string jobId, string errorMessage, CancellationToken cancellationToken = default);

    /// <summary>Cancels a job.</summary>
    Task CancelJobAsync(string jobId, CancellationToken cancellationToken = default);
}
