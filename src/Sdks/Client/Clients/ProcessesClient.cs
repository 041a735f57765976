/*
 * Wraps the generated gRPC processes stub with the same pattern as the jobs client: argument
 * checks first, then a logged unary call inside a shared retry policy. Creating and fetching a
 * process return the server's response. Starting and killing a process return nothing.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Dravonix.Api.Grpc.Processes;
using Dravonix.Sdks.Client.Configuration;
using Polly;
using Polly.Retry;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Implementation of the processes client.
/// </summary>
public class ProcessesClient : IProcessesClient
{
    /// <summary>
    /// Stub bound to the caller's channel. This class creates the stub but not the channel.
    /// </summary>
    private readonly ProcessesService.ProcessesServiceClient _client;
    private readonly AsyncRetryPolicy _retryPolicy;
    private readonly ILogger _logger;

    public ProcessesClient(
        GrpcChannel channel,
        DravonixApiClientOptions options,
        ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(channel);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(logger);

        _logger = logger;
        _client = new ProcessesService.ProcessesServiceClient(channel);
        // Uses the same retried statuses and back-off as the jobs client. For example, with
        // InitialRetryDelayMs 500 and MaxRetries 2, the waits are 500 ms and then 1000 ms, and the
        // third failure is rethrown.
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
                    _logger.LogWarning(exception,
                        "Process operation failed, retrying in {RetryDelay}ms (attempt {Attempt}/{MaxRetries})",
                        timeSpan.TotalMilliseconds, attempt, options.MaxRetries);
                });
    }

    public async Task<ProcessResponse> CreateProcessAsync(
        CreateProcessRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        // The request object is reused unchanged on every attempt, and the log line runs again
        // each time.
        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation(
                "Creating process of type {ProcessType} with name '{Name}'",
                request.ProcessType, request.Name);

            var response = await _client.CreateProcessAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Process created successfully with ID {ProcessId}",
                response.Process.ProcessId);

            return response;
        });
    }

    public async Task<ProcessResponse> GetProcessAsync(
        string processId,
        CancellationToken cancellationToken = default)
    {
        // A blank ID fails fast with ArgumentException instead of going to the server.
        ArgumentException.ThrowIfNullOrWhiteSpace(processId);

        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogDebug("Getting process with ID {ProcessId}", processId);

            var request = new GetProcessRequest { ProcessId = processId };
            var response = await _client.GetProcessAsync(request, cancellationToken: cancellationToken);

            _logger.LogDebug(
                "Retrieved process {ProcessId} with status {Status}",
                response.Process.ProcessId, response.Process.Status);

            return response;
        });
    }

    public async Task StartProcessAsync(
        string processId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(processId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Starting process {ProcessId}", processId);

            // Starting a process sends only its ID, so GetProcessRequest is reused for it.
            var request = new GetProcessRequest { ProcessId = processId };
            await _client.StartProcessAsync(request, cancellationToken: cancellationToken);

            _logger.LogInformation(
                "Process {ProcessId} started successfully",
                processId);
        });
    }

    public async Task KillProcessAsync(
        string processId,
        string? reason = null,
        CancellationToken cancellationToken = default)
    {
        // The reason is optional, so only the ID is checked here.
        ArgumentException.ThrowIfNullOrWhiteSpace(processId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            // A null or blank reason adds nothing, giving "Killing process p1". A reason of "disk
            // full" gives "Killing process p1 with reason: disk full".
            _logger.LogWarning(
                "Killing process {ProcessId}{Reason}",
                processId,
                string.IsNullOrWhiteSpace(reason) ? string.Empty : " with reason: " + reason);

            // A null reason becomes an empty string because protobuf string setters throw on null.
            // A whitespace-only reason is sent unchanged.
            var request = new KillProcessRequest
            {
                ProcessId = processId,
                Reason = reason ?? string.Empty
            };

            await _client.KillProcessAsync(request, cancellationToken: cancellationToken);

            _logger.LogWarning(
                "Process {ProcessId} killed",
                processId);
        });
    }
}
