/*
 * Implements the workflows client by checking at construction that a channel, options and logger
 * are all given, each null one throwing ArgumentNullException; the interface it implements
 * declares no operations.
 */
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Dravonix.Sdks.Client.Configuration;

namespace Dravonix.Sdks.Client.Clients;

/// <summary>
/// Implementation of the workflows client.
/// </summary>
public class WorkflowsClient : IWorkflowsClient
{
    public WorkflowsClient(
        GrpcChannel channel,
        DravonixApiClientOptions options,
        ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(channel);
        ArgumentNullException.ThrowIfNull(options);
        ArgumentNullException.ThrowIfNull(logger);
    }
}
