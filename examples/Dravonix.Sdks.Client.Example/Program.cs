/*
 * A short run of the SDK against a Dravonix back end, such as the stand-in under stubs/: one job's
 * life through IDravonixApiClient, then one durable publish received on a subscription.
 * Usage: dotnet run --project examples/Dravonix.Sdks.Client.Example [baseUrl]
 */
using Dravonix.Api.Grpc.Jobs;
using Dravonix.Sdks.Client;
using Dravonix.Sdks.Client.Configuration;
using Grpc.Net.Client;
using Microsoft.Extensions.DependencyInjection;

var baseUrl = args.Length > 0 ? args[0] : "http://localhost:5080";

using var services = new ServiceCollection()
    .AddLogging()
    .AddDravonixApiClient(options => options.BaseUrl = baseUrl)
    .BuildServiceProvider();
var client = services.GetRequiredService<IDravonixApiClient>();

var created = await client.Jobs.CreateJobAsync(new CreateJobRequest { JobType = "report", Priority = 5 });
var jobId = created.Job.JobId;
Console.WriteLine($"Created job {jobId} ({created.Job.Status})");

var pending = await client.Jobs.GetPendingJobsAsync(limit: 10);
Console.WriteLine($"Pending jobs: {string.Join(", ", pending.Jobs.Select(job => job.JobId))}");

await client.Jobs.StartJobAsync(jobId);
await client.Jobs.CompleteJobAsync(jobId, "42 rows");
var finished = await client.Jobs.GetJobAsync(jobId);
Console.WriteLine($"Job {jobId}: {finished.Job.Status}, result '{finished.Job.Result}'");

using var channel = GrpcChannel.ForAddress(baseUrl);
using var messaging = new DravonixMessagingClient(channel);
using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
await using var subscription = messaging
    .SubscribeEventsAsync(["example.greeting"], cancellationToken: timeout.Token)
    .GetAsyncEnumerator();
var received = subscription.MoveNextAsync();
await Task.Delay(500); // gives the server time to open the subscription before the publish

var receipt = await messaging.PublishDurableAsync(new DravonixEventMessage
{
    EventId = Guid.NewGuid().ToString(),
    EventType = "example.greeting",
    Payload = "hello",
});
Console.WriteLine($"Published event {receipt.EventId}: sequence {receipt.SequenceNumber}, delivered {receipt.Delivered}");

if (await received)
{
    var message = subscription.Current;
    Console.WriteLine($"Received {message.EventType} event {message.EventId} (sequence {message.SequenceNumber}): {message.Payload}");
}
