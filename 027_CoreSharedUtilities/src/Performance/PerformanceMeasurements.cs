/*
 * Collects per-item aggregates for one process run, keyed by the string form of an enum value, and
 * lets callers start timed runs against them. Starting a run finds or creates the aggregate under
 * the lock and returns a single measurement whose Stop reports back into it. Reports can list the
 * distinct items or merge every aggregate that shares an item id into a fresh one. The whole set
 * carries process name, version and start/stop times for the file name and JSON persistence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces.Dispose;
using Core.Shared.Utilities.Interfaces.Performance;

namespace Core.Shared.Utilities.Performance
{
    public sealed class PerformanceMeasurements : IPerformanceMeasurements
    {
        private List<PerformanceMeasurement> _allMeasurements;

        private object Synchronization { get; } = new object();

        /// <summary>
        /// The list is created on first access, so the Measurements setter and the Add methods work
        /// even when the field has never been assigned.
        /// </summary>
        private List<PerformanceMeasurement> AllMeasurements => _allMeasurements ?? (_allMeasurements = new List<PerformanceMeasurement>());


        public string ProcessName { get; set; }
        public string Version { get; set; }
        public DateTime StartedAtInUTC { get; set; }
        public DateTime StoppedAtInUTC { get; set; }
        public PerformanceMeasurement[] Measurements
        {
            // The getter returns a copy, so changing the array does not touch the stored list. The
            // setter replaces the list contents.
            get => AllMeasurements.ToArray();
            set
            {
                AllMeasurements.Clear();
                AllMeasurements.AddRange(value);
            }
        }

        public static string GetFileName(PerformanceMeasurements performanceMeasurements)
        {
            // The start time is written down to seven fractional-second digits, so files from runs
            // of the same process and version differ by their start instant.
            return
                $"Performance_{performanceMeasurements.ProcessName}_{performanceMeasurements.Version}_{performanceMeasurements.StartedAtInUTC:yyyyMMdd_HHmmssfffffff}.json";
        }

        public System.Version GetVersion()
        {
            // System.Version.Parse throws when Version is null or not in dotted numeric form.
            return System.Version.Parse(Version);
        }

        public void Add(PerformanceMeasurement measurement)
        {
            lock (Synchronization)
            {
                AllMeasurements.Add(measurement);
            }
        }

        public void Add(IEnumerable<PerformanceMeasurement> measurements)
        {
            lock (Synchronization)
            {
                AllMeasurements.AddRange(measurements);
            }
        }

        public ISinglePerformanceMeasurement StartMeasurement(Enum performanceItemId, string description = null)
        {
            lock (Synchronization)
            {
                var measurement = GetMeasurement(performanceItemId);
                return measurement.Start(description);
            }
        }

        public IDisposable StartDisposableMeasurement(Enum performanceItemId, string description = null)
        {
            var measurement = StartMeasurement(performanceItemId, description);
            // Disposing the returned object calls Stop, which records the run into its aggregate.
            return new DisposableAction(() => { measurement.Stop(); });
        }

        public PerformanceItem[] GetPerformanceItems()
        {
            lock (Synchronization)
            {
                var usedItems = new Dictionary<string, PerformanceItem>();

                // Where is evaluated lazily while the loop adds entries, so each id is taken from
                // its first aggregate and later duplicates are filtered out.
                foreach (var measurement in AllMeasurements.Where(measurement => !usedItems.ContainsKey(measurement.PerformanceItem.Id)))
                {
                    usedItems.Add(measurement.PerformanceItem.Id, measurement.PerformanceItem);
                }

                return usedItems.Values.ToArray();
            }
        }

        public PerformanceMeasurement GetCombinedMeasurementFor(PerformanceItem performanceItem)
        {
            lock (Synchronization)
            {
                var measurements = AllMeasurements.Where(measurement => measurement.PerformanceItem.Id == performanceItem.Id).ToList();
                // Null, not an empty aggregate, signals that no entry has this item id.
                if (!measurements.Any())
                {
                    return null;
                }

                var result = new PerformanceMeasurement
                             {
                                 PerformanceItem = performanceItem
                             };

                foreach (var measurement in measurements)
                {
                    // Each entry is merged through its averages and categories, so the result's
                    // count is the sum of the entries' counts.
                    result.UpdateMeasurement(measurement);
                }

                return result;
            }
        }

        private PerformanceMeasurement GetMeasurement(Enum performanceItemId)
        {
            // This is called only while StartMeasurement holds the lock, so the lookup and the add
            // cannot interleave with another caller.
            var result = AllMeasurements.FirstOrDefault(x => x.PerformanceItem.Id == performanceItemId.ToString());
            if (result != null)
            {
                return result;
            }

            result = GetNewPerformanceMeasurement(performanceItemId);
            AllMeasurements.Add(result);
            return result;
        }

        private static PerformanceMeasurement GetNewPerformanceMeasurement(Enum performanceItemId)
        {
            var result = new PerformanceMeasurement
            {
                PerformanceItem =
                    new PerformanceItem
                    {
                        Id = performanceItemId.ToString(),
                        Description = performanceItemId.GetDescription()
                    }
            };
            return result;
        }
    }
}
