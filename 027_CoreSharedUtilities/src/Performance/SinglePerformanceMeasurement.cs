/*
 * Times one run of a performance item with a stopwatch. When stopped, it records duration, sample
 * count and memory and reports itself to the owning aggregate.
 */
using System;
using System.Diagnostics;
using Core.Shared.Utilities.Interfaces.Performance;

namespace Core.Shared.Utilities.Performance
{
    public sealed class SinglePerformanceMeasurement : ISinglePerformanceMeasurement
    {
        private PerformanceMeasurement Parent { get; }
        private Stopwatch Measurement { get; set; }

        public string Description { get; set; }
        public DateTime StartedAtInUTC { get; set; }
        public TimeSpan Performance { get; set; }
        public ulong Samples { get; set; }
        public ulong MemoryUsageInBytes { get; set; }

        public SinglePerformanceMeasurement()
        {
        }

        public SinglePerformanceMeasurement(PerformanceMeasurement parent)
        {
            Parent = parent;
        }


        /// <summary>
        /// Start must precede Stop or Cancel, since the stopwatch is created only here.
        /// </summary>
        public void Start(string description)
        {
            Description = description;
            StartedAtInUTC = DateTime.UtcNow;
            Measurement = Stopwatch.StartNew();
        }

        public void Cancel()
        {
            // Cancel only halts the stopwatch, so the run never reaches the aggregate.
            Measurement.Stop();
        }

        public TimeSpan Stop(ulong samples = 1, TimeSpan? elapsed = null)
        {
            Measurement.Stop();
            // A caller-supplied elapsed time overrides the stopwatch. Memory is the whole process
            // working set at this moment, not a difference.
            Performance = elapsed ?? Measurement.Elapsed;
            MemoryUsageInBytes = (ulong)Environment.WorkingSet;
            Samples = samples;
            Parent.UpdateMeasurement(this);
            return Performance;
        }
    }
}
