namespace Dravonix.Common.Workers.Requests;

/// <summary>
/// Registers a worker that takes work from one queue.
/// </summary>
public class WorkerRegistrationRequest
{
    /// <summary>Gets or sets the worker ID.</summary>
    public string WorkerId { get; set; } = string.Empty;

    /// <summary>Gets or sets the queue the worker takes work from.</summary>
    public string QueueName { get; set; } = string.Empty;
}
