/*
 * Drives the jobs client against a fresh StandIn server per test: creation in Pending, fetch by
 * id, the pending listing with its status filter, priority order and limit, and the start,
 * complete, fail and cancel transitions, each checked by fetching the job again.
 */
using Dravonix.Api.Grpc.Jobs;

namespace Dravonix.Sdks.Client.Tests;

public class JobsClientTests
{
    [Fact]
    public async Task CreatedJobIsPendingAndCanBeFetched()
    {
        // await using stops the server and disposes its clients when the test ends, so no job
        // leaks into another test.
        await using var server = await StandIn.StartAsync();

        var created = await server.Api.Jobs.CreateJobAsync(new CreateJobRequest { JobType = "report", Priority = 3 });
        var fetched = await server.Api.Jobs.GetJobAsync(created.Job.JobId);

        Assert.Equal(JobStatus.Pending, created.Job.Status);
        // Compares the whole job, so a fetch must return exactly what create returned.
        Assert.Equal(created.Job, fetched.Job);
        Assert.Equal("report", fetched.Job.JobType);
        Assert.Equal(3, fetched.Job.Priority);
    }

    [Fact]
    public async Task PendingJobsAreFilteredByStatusOrderedByPriorityAndLimited()
    {
        await using var server = await StandIn.StartAsync();
        var jobs = server.Api.Jobs;
        var low = await jobs.CreateJobAsync(new CreateJobRequest { JobType = "a", Priority = 1 });
        var high = await jobs.CreateJobAsync(new CreateJobRequest { JobType = "b", Priority = 9 });
        var middle = await jobs.CreateJobAsync(new CreateJobRequest { JobType = "c", Priority = 5 });
        var running = await jobs.CreateJobAsync(new CreateJobRequest { JobType = "d", Priority = 7 });
        // Starting d moves its priority 7 out of Pending, so it must not appear in the unfiltered
        // listing even though it outranks c.
        await jobs.StartJobAsync(running.Job.JobId);

        // The pending priorities are 9, 5 and 1; descending order with limit 2 keeps 9 and 5 and
        // drops 1.
        var pending = await jobs.GetPendingJobsAsync(limit: 2);
        // With no limit, only the started job matches Running.
        var runningOnly = await jobs.GetPendingJobsAsync(statusFilter: JobStatus.Running);

        Assert.Equal([high.Job.JobId, middle.Job.JobId], pending.Jobs.Select(job => job.JobId));
        Assert.Equal([running.Job.JobId], runningOnly.Jobs.Select(job => job.JobId));
        Assert.DoesNotContain(low.Job.JobId, pending.Jobs.Select(job => job.JobId));
    }

    [Fact]
    public async Task StartedJobRunsAndCompletedJobKeepsItsResult()
    {
        await using var server = await StandIn.StartAsync();
        var jobId = (await server.Api.Jobs.CreateJobAsync(new CreateJobRequest { JobType = "report" })).Job.JobId;

        await server.Api.Jobs.StartJobAsync(jobId);
        var started = await server.Api.Jobs.GetJobAsync(jobId);
        await server.Api.Jobs.CompleteJobAsync(jobId, "42 rows");
        var completed = await server.Api.Jobs.GetJobAsync(jobId);

        Assert.Equal(JobStatus.Running, started.Job.Status);
        Assert.Equal(JobStatus.Completed, completed.Job.Status);
        Assert.Equal("42 rows", completed.Job.Result);
    }

    [Fact]
    public async Task FailedJobKeepsItsError()
    {
        await using var server = await StandIn.StartAsync();
        var jobId = (await server.Api.Jobs.CreateJobAsync(new CreateJobRequest { JobType = "report" })).Job.JobId;

        // The job goes straight from Pending to Failed without being started, and the server
        // accepts that.
        await server.Api.Jobs.FailJobAsync(jobId, "disk full");
        var failed = await server.Api.Jobs.GetJobAsync(jobId);

        Assert.Equal(JobStatus.Failed, failed.Job.Status);
        Assert.Equal("disk full", failed.Job.ErrorMessage);
    }

    [Fact]
    public async Task CancelledJobIsCancelled()
    {
        await using var server = await StandIn.StartAsync();
        var jobId = (await server.Api.Jobs.CreateJobAsync(new CreateJobRequest { JobType = "report" })).Job.JobId;

        // Cancelled straight from Pending, with no start call first.
        await server.Api.Jobs.CancelJobAsync(jobId);

        Assert.Equal(JobStatus.Cancelled, (await server.Api.Jobs.GetJobAsync(jobId)).Job.Status);
    }
}
