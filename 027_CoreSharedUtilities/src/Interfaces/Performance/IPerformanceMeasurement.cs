/*
 * Declares one measured item with a count of measurements and average time and memory. Start
 * begins a new single measurement of that item.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Performance
{
    public interface IPerformanceMeasurement
    {
        PerformanceItem PerformanceItem { get; }

        int NumberOfMeasurements { get; }

        TimeSpan AveragePerformance { get; }

        ulong AverageMemoryUsageInBytes { get; }

        ISinglePerformanceMeasurement Start(string description);
    }
}
