using System;
using System.Collections.Generic;

namespace Dravonix.Sdks.Client;

/// <summary>
/// Server retry schedule for terminal delivery. Max 4 attempts; backoff index =
/// <c>min(attempt - 1, len(backoff) - 1)</c>.
/// </summary>
public static class DravonixRetrySchedule
{
    /// <summary>The fixed schedule: 1 s, 5 s, 30 s, 2 min.</summary>
    public static readonly IReadOnlyList<TimeSpan> DefaultBackoff =
    [
        TimeSpan.FromSeconds(1),
        TimeSpan.FromSeconds(5),
        TimeSpan.FromSeconds(30),
        TimeSpan.FromMinutes(2),
    ];

    /// <summary>Maximum terminal delivery attempts.</summary>
    public const int MaxAttempts = 4;

    /// <summary>
    /// Delay before the next attempt. The retry attempt is 1-based (1 = first retry):
    /// attempt 1 -> 1 s, attempt 2 -> 5 s, attempt 3 -> 30 s, attempt 4+ -> 2 min.
    /// Values outside 1..<see cref="MaxAttempts"/> are clamped; the first failure (attempt 0)
    /// returns the first delay.
    /// </summary>
    public static TimeSpan NextDelay(int attempt) =>
        DefaultBackoff[Math.Clamp(attempt, 1, DefaultBackoff.Count) - 1];

    /// <summary>True once the retry budget is spent.</summary>
    public static bool IsExhausted(int attempt) => attempt >= MaxAttempts;
}
