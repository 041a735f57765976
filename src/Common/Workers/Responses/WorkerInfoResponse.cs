using System;

namespace Dravonix.Common.Workers.Responses;

/// <summary>
/// A registered worker as the server reports it.
/// </summary>
public class WorkerInfoResponse
{
    /// <summary>Gets or sets the worker ID.</summary>
    public string WorkerId { get; set; } = string.Empty;

    /// <summary>Gets or sets the queue the worker takes work from.</summary>
    public string QueueName { get; set; } = string.Empty;

    /// <summary>Gets or sets when the worker last sent a heartbeat, if ever.</summary>
    public DateTime? LastHeartbeatUtc { get; set; }
}
