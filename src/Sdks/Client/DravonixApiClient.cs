/*
 * Builds one gRPC channel and one HTTP client from the configured options and passes them to four
 * sub-clients: jobs, workflows and processes share the channel, while workers uses the HTTP
 * client. A blank BaseUrl is rejected before anything is created. An injected HttpClient is used
 * as given and left for the caller to dispose; otherwise one is created with BaseUrl as its base
 * address and is owned here. Dispose releases the channel, and the HTTP client only if it is
 * owned, at most once.
 */
using System;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Dravonix.Sdks.Client.Clients;
using Dravonix.Sdks.Client.Configuration;

namespace Dravonix.Sdks.Client;

/// <summary>
/// Thin reusable Dravonix API client library for SDK submitters.
/// Exposes <see cref="Jobs"/>, <see cref="Workflows"/>, <see cref="Processes"/>, and <see cref="Workers"/> sub-clients,
/// backed by a singleton gRPC channel and shared HTTP client.
/// </summary>
public class DravonixApiClient : IDravonixApiClient, IDisposable
{
    private readonly GrpcChannel _channel;
    private readonly ILogger<DravonixApiClient> _logger;
    private bool _disposed;
    private readonly HttpClient _httpClient;
    /// <summary>
    /// This is true only when the constructor created the HttpClient itself, so a caller-supplied
    /// client is never disposed by this class.
    /// </summary>
    private readonly bool _ownsHttpClient;

    public IJobsClient Jobs { get; }
    public IWorkflowsClient Workflows { get; }
    public IProcessesClient Processes { get; }
    public IWorkersClient Workers { get; }

    public DravonixApiClient(
        IOptions<DravonixApiClientOptions> options,
        ILogger<DravonixApiClient> logger,
        ILoggerFactory? loggerFactory = null,
        HttpClient? httpClient = null)
    {
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(logger);

        _logger = logger;
        DravonixApiClientOptions clientOptions = options.Value;
        if (string.IsNullOrWhiteSpace(clientOptions.BaseUrl))
        {
            throw new ArgumentException("BaseUrl must be configured", nameof(clientOptions.BaseUrl));
        }

        // Both limits are 100 MiB (100 * 1024 * 1024 = 104,857,600 bytes) and apply to every call
        // on the shared channel.
        GrpcChannelOptions channelOptions = new()
        {
            MaxReceiveMessageSize = 100 * 1024 * 1024,
            MaxSendMessageSize = 100 * 1024 * 1024,
        };

        _channel = GrpcChannel.ForAddress(clientOptions.BaseUrl, channelOptions);
        
        if (httpClient != null)
        {
            _httpClient = httpClient;
            _ownsHttpClient = false;
        }
        else
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(clientOptions.BaseUrl),
            };
            _ownsHttpClient = true;
        }

        // When a factory is given, each sub-client gets a logger named after its own type; without
        // one, all four share the DravonixApiClient logger.
        ILogger jobsLogger = loggerFactory?.CreateLogger(typeof(JobsClient).FullName ?? "JobsClient") ?? logger;
        ILogger workflowsLogger = loggerFactory?.CreateLogger(typeof(WorkflowsClient).FullName ?? "WorkflowsClient") ?? logger;
        ILogger processesLogger = loggerFactory?.CreateLogger(typeof(ProcessesClient).FullName ?? "ProcessesClient") ?? logger;
        ILogger workersLogger = loggerFactory?.CreateLogger(typeof(WorkersClient).FullName ?? "WorkersClient") ?? logger;

        Jobs = new JobsClient(_channel, clientOptions, jobsLogger);
        Workflows = new WorkflowsClient(_channel, clientOptions, workflowsLogger);
        Processes = new ProcessesClient(_channel, clientOptions, processesLogger);
        Workers = new WorkersClient(_httpClient, clientOptions, workersLogger);

        _logger.LogInformation("Dravonix API client initialized with base URL: {BaseUrl}", clientOptions.BaseUrl);
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Repeated Dispose calls return here, so resources are released at most once.
        if (_disposed)
        {
            return;
        }

        // With disposing false, nothing is released and only the flag is set.
        if (disposing)
        {
            _channel?.Dispose();
            if (_ownsHttpClient && _httpClient != null)
            {
                _httpClient.Dispose();
            }

            _logger.LogInformation("Dravonix API client disposed");
        }

        _disposed = true;
    }
}
