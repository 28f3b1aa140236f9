/*
 * Declares measurements keyed by enum values. A measurement can be started as a stoppable handle
 * or as a disposable, and the measured items can be listed.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Performance
{
    public interface IPerformanceMeasurements
    {
        ISinglePerformanceMeasurement StartMeasurement(Enum performanceItemId, string description = null);

        IDisposable StartDisposableMeasurement(Enum performanceItemId, string description = null);

        PerformanceItem[] GetPerformanceItems();
    }
}
