using System.ComponentModel.DataAnnotations;

namespace Dravonix.Sdks.Client.Configuration;

/// <summary>
/// Configuration options for the Dravonix API client.
/// </summary>
public class DravonixApiClientOptions
{
    /// <summary>
    /// Gets or sets the tenant ID for multi-tenant deployments.
    /// </summary>
    public string? TenantId { get; set; }

    /// <summary>
    /// Gets or sets the application ID.
    /// </summary>
    public string? ApplicationId { get; set; }

    /// <summary>
    /// Gets or sets the namespace or environment identifier.
    /// </summary>
    public string? Namespace { get; set; }

    /// <summary>
    /// Gets or sets the base URL for the Dravonix API server.
    /// </summary>
    [Required]
    [Url]
    public string BaseUrl { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the timeout in seconds for API requests.
    /// </summary>
    [Range(1, 300)]
    public int TimeoutSeconds { get; set; } = 30;

    /// <summary>
    /// Gets or sets the maximum number of retry attempts for failed requests.
    /// </summary>
    [Range(0, 10)]
    public int MaxRetries { get; set; } = 3;

    /// <summary>
    /// Gets or sets the initial retry delay in milliseconds.
    /// </summary>
    [Range(100, 10000)]
    public int InitialRetryDelayMs { get; set; } = 1000;

    /// <summary>
    /// Gets or sets the maximum retry delay in milliseconds.
    /// </summary>
    [Range(1000, 60000)]
    public int MaxRetryDelayMs { get; set; } = 30000;

    /// <summary>
    /// Gets or sets whether to use SSL/TLS for gRPC connections.
    /// </summary>
    public bool UseSsl { get; set; } = true;

    /// <summary>
    /// Gets or sets custom headers to include in all requests.
    /// </summary>
    public Dictionary<string, string> CustomHeaders { get; set; } = [];
}
