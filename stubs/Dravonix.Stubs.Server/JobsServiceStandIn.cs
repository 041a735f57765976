/*
 * Stand-in for the Dravonix back-end server's jobs service, which can't be had here. Jobs live in
 * memory; an unknown job id answers NotFound.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Dravonix.Api.Grpc.Jobs;

namespace Dravonix.Stubs.Server;

/// <summary>
/// Every call takes the one lock on the job dictionary, and create and get hand back clones, so a
/// caller never holds the stored job; start, complete, fail and cancel all go through Update, which
/// sets the new status whatever the job's current one is.
/// </summary>
public class JobsServiceStandIn : JobsService.JobsServiceBase
{
    private readonly Dictionary<string, Job> _jobs = [];

    public override Task<JobResponse> CreateJob(CreateJobRequest request, ServerCallContext context)
    {
        var job = new Job
        {
            JobId = Guid.NewGuid().ToString(),
            JobType = request.JobType,
            Priority = request.Priority,
            Status = JobStatus.Pending,
        };

        lock (_jobs)
        {
            _jobs[job.JobId] = job;
            return Task.FromResult(new JobResponse { Job = job.Clone() });
        }
    }

    public override Task<JobResponse> GetJob(GetJobRequest request, ServerCallContext context)
    {
        lock (_jobs)
        {
            return Task.FromResult(new JobResponse { Job = Find(request.JobId).Clone() });
        }
    }

    public override Task<GetJobsResponse> GetPendingJobs(GetJobsRequest request, ServerCallContext context)
    {
        lock (_jobs)
        {
            // OrderByDescending is stable, so jobs of equal priority keep the order they were made in.
            var response = new GetJobsResponse();
            response.Jobs.AddRange(_jobs.Values
                .Where(job => job.Status == request.StatusFilter)
                .OrderByDescending(job => job.Priority)
                .Take(request.Limit)
                .Select(job => job.Clone()));
            return Task.FromResult(response);
        }
    }

    public override Task<Empty> StartJob(GetJobRequest request, ServerCallContext context)
        => Update(request.JobId, job => job.Status = JobStatus.Running);

    public override Task<Empty> CompleteJob(CompleteJobRequest request, ServerCallContext context)
        => Update(request.JobId, job =>
        {
            job.Status = JobStatus.Completed;
            job.Result = request.Result;
        });

    public override Task<Empty> FailJob(FailJobRequest request, ServerCallContext context)
        => Update(request.JobId, job =>
        {
            job.Status = JobStatus.Failed;
            job.ErrorMessage = request.ErrorMessage;
        });

    public override Task<Empty> CancelJob(GetJobRequest request, ServerCallContext context)
        => Update(request.JobId, job => job.Status = JobStatus.Cancelled);

    private Task<Empty> Update(string jobId, Action<Job> change)
    {
        lock (_jobs)
        {
            change(Find(jobId));
            return Task.FromResult(new Empty());
        }
    }

    private Job Find(string jobId) => _jobs.TryGetValue(jobId, out var job)
        ? job
        : throw new RpcException(new Status(StatusCode.NotFound, $"Job {jobId} not found"));
}
