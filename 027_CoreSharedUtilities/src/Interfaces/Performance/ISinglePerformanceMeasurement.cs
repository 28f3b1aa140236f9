/*
 * Declares one running measurement that ends by Cancel or by Stop.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Performance
{
    public interface ISinglePerformanceMeasurement
    {
        void Cancel();

        TimeSpan Stop(ulong samples = 1, TimeSpan? elapsed = null);
    }
}
