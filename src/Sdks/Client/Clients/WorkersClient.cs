/*
 * Calls the worker endpoints over HTTP with JSON, unlike the gRPC job and process clients. Each URL
 * is built under BaseUrl, less a trailing slash, + "/v1.0/workers". Every call runs inside a retry
 * policy that handles HttpRequestException. That exception comes from connection failures, from
 * EnsureSuccessStatusCode, and from GetFromJsonAsync on a non-success status. As a result, any
 * non-success response is retried as well, with one exception: GetWorkerAsync returns early on 404.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.Logging;
using Dravonix.Common.Workers.Requests;
using Dravonix.Common.Workers.Responses;
using Dravonix.Sdks.Client.Configuration;
using Polly;
using Polly.Retry;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Implementation of the workers client.
/// </summary>
public class WorkersClient : IWorkersClient
{
    /// <summary>
    /// Injected client used for every request. URLs are absolute strings, so no BaseAddress is
    /// needed.
    /// </summary>
    private readonly HttpClient _httpClient;
    private readonly AsyncRetryPolicy _retryPolicy;
    private readonly ILogger _logger;
    private readonly string _baseUrl;

    public WorkersClient(
        HttpClient httpClient,
        DravonixApiClientOptions options,
        ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(httpClient);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(logger);

        _httpClient = httpClient;
        _logger = logger;
        _baseUrl = options.BaseUrl.TrimEnd('/') + "/v1.0/workers";
        // The back-off formula matches the gRPC clients. JSON deserialization errors are not
        // HttpRequestException, so they are not retried.
        _retryPolicy = Policy
            .Handle<HttpRequestException>()
            .WaitAndRetryAsync(
                retryCount: options.MaxRetries,
                sleepDurationProvider: attempt => TimeSpan.FromMilliseconds(
                    options.InitialRetryDelayMs * Math.Pow(2, attempt - 1)),
                onRetry: (exception, timeSpan, attempt, context) =>
                {
                    _logger.LogWarning(exception,
                        "Worker operation failed, retrying in {RetryDelay}ms (attempt {Attempt}/{MaxRetries})",
                        timeSpan.TotalMilliseconds, attempt, options.MaxRetries);
                });
    }

    public async Task RegisterAsync(
        WorkerRegistrationRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Registering worker {WorkerId}", request.WorkerId);

            // Serializes the request as JSON and posts it to the register endpoint.
            var response = await _httpClient.PostAsJsonAsync(
                _baseUrl + "/register",
                request,
                cancellationToken);

            // Any non-2xx status throws HttpRequestException here, which the policy retries.
            response.EnsureSuccessStatusCode();

            _logger.LogInformation(
                "Worker {WorkerId} registered successfully",
                request.WorkerId);
        });
    }

    public async Task UnregisterAsync(
        string workerId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(workerId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogInformation("Unregistering worker {WorkerId}", workerId);

            // The worker ID is escaped into the last path segment, so "gpu#1" cannot address "gpu".
            var response = await _httpClient.DeleteAsync(
                _baseUrl + "/" + Uri.EscapeDataString(workerId),
                cancellationToken);

            response.EnsureSuccessStatusCode();

            _logger.LogInformation(
                "Worker {WorkerId} unregistered successfully",
                workerId);
        });
    }

    public async Task SendHeartbeatAsync(
        string workerId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(workerId);

        await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogDebug("Sending heartbeat for worker {WorkerId}", workerId);

            // Posts with no content, so the request body is empty and the worker ID in the path is
            // the only data sent.
            var response = await _httpClient.PostAsync(
                _baseUrl + "/" + Uri.EscapeDataString(workerId) + "/heartbeat",
                content: null,
                cancellationToken);

            // A failed heartbeat is retried with back-off before it reaches the caller.
            response.EnsureSuccessStatusCode();

            _logger.LogDebug(
                "Heartbeat sent successfully for worker {WorkerId}",
                workerId);
        });
    }

    public async Task<List<WorkerInfoResponse>> GetActiveWorkersAsync(
        string? queueName = null,
        CancellationToken cancellationToken = default)
    {
        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogDebug("Getting active workers for queue {QueueName}", queueName ?? "all");

            // A null or empty queue name queries all workers. Otherwise the name is escaped, so
            // "my queue" is sent as "?queueName=my%20queue".
            var url = string.IsNullOrEmpty(queueName)
                ? _baseUrl
                : _baseUrl + "?queueName=" + Uri.EscapeDataString(queueName);

            // This helper throws HttpRequestException itself on a non-success status, so no
            // explicit status check is needed.
            var workers = await _httpClient.GetFromJsonAsync<List<WorkerInfoResponse>>(
                url,
                cancellationToken);

            _logger.LogDebug(
                "Retrieved {Count} active workers",
                workers?.Count ?? 0);

            // A JSON body of null is turned into an empty list, so callers never get null.
            return workers ?? [];
        });
    }

    public async Task<WorkerInfoResponse?> GetWorkerAsync(
        string workerId,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(workerId);

        return await _retryPolicy.ExecuteAsync(async () =>
        {
            _logger.LogDebug("Getting worker information for {WorkerId}", workerId);

            var response = await _httpClient.GetAsync(
                _baseUrl + "/" + Uri.EscapeDataString(workerId),
                cancellationToken);

            // Checked before EnsureSuccessStatusCode, so a 404 returns null at once instead of
            // throwing and being retried.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                _logger.LogWarning("Worker {WorkerId} not found", workerId);
                return null;
            }

            response.EnsureSuccessStatusCode();

            // This can still return null if the body is the JSON literal null.
            var worker = await response.Content.ReadFromJsonAsync<WorkerInfoResponse>(cancellationToken);

            _logger.LogDebug(
                "Retrieved worker information for {WorkerId}",
                workerId);

            return worker;
        });
    }
}
