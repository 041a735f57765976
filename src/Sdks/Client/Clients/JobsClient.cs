/*
 * Wraps the generated gRPC jobs stub so that each job operation is logged and runs inside one
 * retry policy, which the constructor builds from the options. Each public method forwards the
 * caller's request or builds a small one from the arguments, awaits a unary call with the caller's
 * cancellation token, and returns the response or nothing. Only the Unavailable, DeadlineExceeded
 * and ResourceExhausted statuses lead to another attempt. Argument errors and any other
 * RpcException reach the caller at once.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Dravonix.Api.Grpc.Jobs;
using Dravonix.Sdks.Client.Configuration;
using Polly;
using Polly.Retry;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Implementation of the jobs client.
/// </summary>
public class JobsClient : IJobsClient
{
    /// <summary>
    /// Generated stub bound to the channel given to the constructor. The channel's lifetime belongs
    /// to whoever created it.
    /// </summary>
    private readonly JobsService.JobsServiceClient _client;
    /// <summary>
    /// One policy shared by every method, so all calls use the same retry count and back-off.
    /// </summary>
    private readonly AsyncRetryPolicy _retryPolicy;
    private readonly ILogger _logger;

    public JobsClient(
        GrpcChannel channel,
        DravonixApiClientOptions options,
        ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(channel);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(logger);

        _logger = logger;
        _client = new JobsService.JobsServiceClient(channel);
        // Delay before retry n is InitialRetryDelayMs * 2^(n-1). With the defaults 1000 and 3 this
        // gives waits of 1000, 2000 and 4000 ms, so there are up to four calls in total before the
        // last exception is rethrown. A MaxRetries of 0 means a single call with no retry.
        _retryPolicy = Policy
            .Handle<RpcException>(ex =>
                ex.StatusCode == StatusCode.Unavailable ||
                ex.StatusCode == StatusCode.DeadlineExceeded ||
                ex.StatusCode == StatusCode.ResourceExhausted)
            .WaitAndRetryAsync(
                retryCount: options.MaxRetries,
                sleepDurationProvider: attempt => TimeSpan.FromMilliseconds(
                    options.InitialRetryDelayMs * Math.Pow(2, attempt - 1)),
                onRetry: (exception, timeSpan, attempt, context) =>
                {
                    // Runs before each wait. Attempt counts from 1, so the log reads "attempt 1/3"
                    // ahead of the first retry.
                    _logger.LogWarning(exception,
                        "Job operation failed, retrying in {RetryDelay}ms (attempt {Attempt}/{MaxRetries})",
                        timeSpan.TotalMilliseconds, attempt, options.MaxRetries);
                });
    }

    public async Task<JobResponse> CreateJobAsync(
        CreateJobRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        // The whole lambda, logging included, runs again on every attempt, so the "Creating job"
        // message appears once per try.
        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation(
                "Creating job of type {JobType} with priority {Priority}",
                request.JobType, request.Priority);

            // A cancelled token ends the call with a status outside the retried set, so
            // cancellation is not retried.
            var response = await _client.CreateJobAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Job created successfully with ID {JobId}",
                response.Job.JobId);

            return response;
        });
    }

    public async Task<JobResponse> GetJobAsync(
        string jobId,
        CancellationToken cancellationToken = default)
    {
        // A null, empty or whitespace ID throws here before any network call, and the policy does
        // not retry it.
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);

        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogDebug("Getting job with ID {JobId}", jobId);

            var request = new GetJobRequest { JobId = jobId };
            var response = await _client.GetJobAsync(request, cancellationToken: cancellationToken);

            _logger.LogDebug(
                "Retrieved job {JobId} with status {Status}",
                response.Job.JobId, response.Job.Status);

            return response;
        });
    }

    public async Task<GetJobsResponse> GetPendingJobsAsync(
        int limit = 100,
        JobStatus? statusFilter = null,
        CancellationToken cancellationToken = default)
    {
        return await _retryPolicy.ExecuteAsync(async () =>
        {
            // A null statusFilter becomes the enum's zero value, and that value is sent as the
            // filter. The limit is passed through without any check.
            var request = new GetJobsRequest
            {
                Limit = limit,
                StatusFilter = statusFilter.GetValueOrDefault()
            };

            _logger.LogDebug(
                "Getting pending jobs with limit {Limit} and status filter {StatusFilter}",
                limit, request.StatusFilter);

            var response = await _client.GetPendingJobsAsync(request, cancellationToken: cancellationToken);

            _logger.LogDebug(
                "Retrieved {Count} pending jobs",
                response.Jobs.Count);

            return response;
        });
    }

    public async Task StartJobAsync(
        string jobId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Starting job {JobId}", jobId);

            // The start call reuses GetJobRequest because the request only needs to carry the job
            // ID.
            var request = new GetJobRequest { JobId = jobId };
            await _client.StartJobAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Job {JobId} started successfully",
                jobId);
        });
    }

    public async Task CompleteJobAsync(
        string jobId,
        string result,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);
        // Only null is rejected, because protobuf string setters throw on null. An empty result
        // string is sent as it is.
        ArgumentNullException.ThrowIfNull(result);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Completing job {JobId}", jobId);

            var request = new CompleteJobRequest
            {
                JobId = jobId,
                Result = result
            };

            await _client.CompleteJobAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Job {JobId} completed successfully",
                jobId);
        });
    }

    public async Task FailJobAsync(
        string jobId,
        string errorMessage,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);
        // Unlike the result of a completed job, the error message must contain some non-whitespace
        // text.
        ArgumentException.ThrowIfNullOrWhiteSpace(errorMessage);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogWarning("Failing job {JobId} with error: {ErrorMessage}", jobId, errorMessage);

            var request = new FailJobRequest
            {
                JobId = jobId,
                ErrorMessage = errorMessage
            };

            await _client.FailJobAsync(request, cancellationToken: cancellationToken);

            // Logged only after the server has accepted the failure. An exception thrown above
            // skips this line.
            _logger.LogWarning(
                "Job {JobId} failed",
                jobId);
        });
    }

    public async Task CancelJobAsync(
        string jobId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jobId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Cancelling job {JobId}", jobId);

            // Cancelling the job also sends only its ID, so GetJobRequest is reused.
            var request = new GetJobRequest { JobId = jobId };
            await _client.CancelJobAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Job {JobId} cancelled successfully",
                jobId);
        });
    }
}
