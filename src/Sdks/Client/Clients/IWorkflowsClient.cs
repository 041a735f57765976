namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Client for workflow operations.
/// </summary>
public interface IWorkflowsClient
{
}
