/*
 * Stand-in for the Dravonix back-end server, which can't be had here. One Kestrel endpoint serves
 * both what the SDK builds from its single BaseUrl: gRPC over cleartext HTTP/2 for jobs, processes
 * and events, and HTTP/1.1 JSON for the workers under /v1.0/workers. All state is in memory and
 * lives as long as the app.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Dravonix.Common.Workers.Requests;
using Dravonix.Common.Workers.Responses;

namespace Dravonix.Stubs.Server;

public static class StandInServer
{
    /// <summary>Builds the stand-in; the address comes from the usual settings, such as --urls.</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            // A connection marked by Http2PriorKnowledge still sends the "http" scheme.
            kestrel.AllowAlternateSchemes = true;
            kestrel.ConfigureEndpointDefaults(endpoint =>
            {
                endpoint.Protocols = HttpProtocols.Http1AndHttp2;
                endpoint.Use(Http2PriorKnowledge.Detect);
            });
        });
        builder.Services.AddGrpc();
        // Singletons, so that the in-memory state outlives each call.
        builder.Services.AddSingleton<JobsServiceStandIn>();
        builder.Services.AddSingleton<ProcessesServiceStandIn>();
        builder.Services.AddSingleton<EventStreamingServiceStandIn>();

        var app = builder.Build();
        app.MapGrpcService<JobsServiceStandIn>();
        app.MapGrpcService<ProcessesServiceStandIn>();
        app.MapGrpcService<EventStreamingServiceStandIn>();
        MapWorkers(app.MapGroup("/v1.0/workers"));
        return app;
    }

    private static void MapWorkers(RouteGroupBuilder group)
    {
        var workers = new ConcurrentDictionary<string, WorkerInfoResponse>();

        group.MapPost("/register", (WorkerRegistrationRequest request) =>
        {
            workers[request.WorkerId] = new WorkerInfoResponse
            {
                WorkerId = request.WorkerId,
                QueueName = request.QueueName,
            };
            return Results.Ok();
        });

        group.MapDelete("/{workerId}", (string workerId) =>
            workers.TryRemove(workerId, out _) ? Results.Ok() : Results.NotFound());

        group.MapPost("/{workerId}/heartbeat", (string workerId) =>
        {
            if (!workers.TryGetValue(workerId, out var worker))
            {
                return Results.NotFound();
            }

            worker.LastHeartbeatUtc = DateTime.UtcNow;
            return Results.Ok();
        });

        group.MapGet("", (string? queueName) => workers.Values
            .Where(worker => string.IsNullOrEmpty(queueName) || worker.QueueName == queueName)
            .ToList());

        group.MapGet("/{workerId}", (string workerId) =>
            workers.TryGetValue(workerId, out var worker) ? Results.Ok(worker) : Results.NotFound());
    }
}
