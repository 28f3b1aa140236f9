/*
 * Aggregates timings for one performance item: each finished single measurement reports back here,
 * updating running totals and averages and tracking the earliest, fastest, slowest and latest
 * runs. There are two entry points, one for a single run and one for merging another aggregate.
 * Both take the same lock before touching the shared totals. The cumulated ticks and bytes are
 * private, so the public averages and count are the only view of them.
 */
using System;
using Core.Shared.Utilities.Interfaces.Performance;

namespace Core.Shared.Utilities.Performance
{
    public sealed class PerformanceMeasurement : IPerformanceMeasurement
    {
        private object Synchronization { get; } = new object();
        /// <summary>
        /// These running sums lie behind the averages and are not exposed, so a merged aggregate
        /// can contribute only through its average times its count.
        /// </summary>
        private long CumulatedPerformanceInTicks { get; set; }
        private ulong CumulatedMemoryUsageInBytes { get; set; }

        public PerformanceItem PerformanceItem { get; set; }
        public int NumberOfMeasurements { get; set; }
        public TimeSpan AveragePerformance { get; set; }
        public ulong AverageMemoryUsageInBytes { get; set; }

        public SinglePerformanceMeasurement FirstMeasurement { get; set; }
        public SinglePerformanceMeasurement BestMeasurement { get; set; }
        public SinglePerformanceMeasurement WorstMeasurement { get; set; }
        public SinglePerformanceMeasurement LastMeasurement { get; set; }


        public ISinglePerformanceMeasurement Start(string description)
        {
            var result = new SinglePerformanceMeasurement(this);
            result.Start(description);
            return result;
        }

        public void UpdateMeasurement(SinglePerformanceMeasurement measurement)
        {
            lock (Synchronization)
            {
                UpdateCategorizedMeasurements(measurement);
                UpdateAverage(measurement.Performance, measurement.MemoryUsageInBytes);
            }
        }

        public void UpdateMeasurement(PerformanceMeasurement otherPerformanceMeasurement)
        {
            lock (Synchronization)
            {
                UpdateCategorizedMeasurements(otherPerformanceMeasurement.FirstMeasurement);
                UpdateCategorizedMeasurements(otherPerformanceMeasurement.BestMeasurement);
                UpdateCategorizedMeasurements(otherPerformanceMeasurement.WorstMeasurement);
                UpdateCategorizedMeasurements(otherPerformanceMeasurement.LastMeasurement);
                UpdateAverageWithOtherAverage(otherPerformanceMeasurement);
            }
        }

        private void UpdateCategorizedMeasurements(SinglePerformanceMeasurement measurement)
        {
            if (measurement == null)
            {
                return;
            }

            // Comparisons are strict, so on a tie the measurement already held is kept. First and
            // last compare start times, and best and worst compare durations.
            if (FirstMeasurement == null ||
                measurement.StartedAtInUTC < FirstMeasurement.StartedAtInUTC)
            {
                FirstMeasurement = measurement;
            }

            if (BestMeasurement == null ||
                measurement.Performance < BestMeasurement.Performance)
            {
                BestMeasurement = measurement;
            }

            if (WorstMeasurement == null ||
                measurement.Performance > WorstMeasurement.Performance)
            {
                WorstMeasurement = measurement;
            }

            if (LastMeasurement == null ||
                measurement.StartedAtInUTC > LastMeasurement.StartedAtInUTC)
            {
                LastMeasurement = measurement;
            }
        }

        private void UpdateAverage(TimeSpan performance, ulong memoryUsage)
        {
            NumberOfMeasurements++;
            CumulatedPerformanceInTicks += performance.Ticks;
            CumulatedMemoryUsageInBytes += memoryUsage;
            // Integer division truncates: runs of 100, 200 and 400 ticks sum to 700 over 3, giving
            // an average of 233 ticks.
            AveragePerformance = TimeSpan.FromTicks(CumulatedPerformanceInTicks / NumberOfMeasurements);
            AverageMemoryUsageInBytes = (ulong)(CumulatedMemoryUsageInBytes / (double) NumberOfMeasurements);
        }

        private void UpdateAverageWithOtherAverage(IPerformanceMeasurement performanceMeasurement)
        {
            NumberOfMeasurements += performanceMeasurement.NumberOfMeasurements;
            // The other average is expanded back into a total: 3 runs averaging 20 ticks add 60,
            // so 2 existing runs totalling 20 ticks become 80 over 5, an average of 16.
            CumulatedPerformanceInTicks = CumulatedPerformanceInTicks +  performanceMeasurement.AveragePerformance.Ticks * performanceMeasurement.NumberOfMeasurements;
            CumulatedMemoryUsageInBytes +=  performanceMeasurement.AverageMemoryUsageInBytes * (ulong) performanceMeasurement.NumberOfMeasurements;
            // Merging two empty aggregates leaves the count at zero, and returning here avoids
            // dividing by it.
            if (NumberOfMeasurements == 0)
            {
                return;
            }

            AveragePerformance = TimeSpan.FromTicks(CumulatedPerformanceInTicks / NumberOfMeasurements);
            AverageMemoryUsageInBytes = (ulong) (CumulatedMemoryUsageInBytes / (double) NumberOfMeasurements);
        }
    }
}
