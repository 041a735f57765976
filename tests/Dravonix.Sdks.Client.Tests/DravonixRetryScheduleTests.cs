/*
 * Pins the retry backoff schedule and the attempt at which the retry budget runs out.
 */
namespace Dravonix.Sdks.Client.Tests;

public class DravonixRetryScheduleTests
{
    /// <summary>
    /// Attempt 99 lies past the schedule's end and stays at its 120-second ceiling.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(2, 5)]
    [InlineData(99, 120)]
    public void NextDelayFollowsTheScheduleClampedToItsEnds(int attempt, int seconds)
        => Assert.Equal(TimeSpan.FromSeconds(seconds), DravonixRetrySchedule.NextDelay(attempt));

    [Fact]
    public void BudgetIsSpentAtMaxAttempts()
    {
        Assert.False(DravonixRetrySchedule.IsExhausted(DravonixRetrySchedule.MaxAttempts - 1));
        Assert.True(DravonixRetrySchedule.IsExhausted(DravonixRetrySchedule.MaxAttempts));
    }
}
