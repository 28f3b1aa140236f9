/*
 * Checks that Execute on a disposed AdjustZeroLossPeakTask, made with a null argument, throws
 * ObjectDisposedException.
 */
using System;
using Xunit;

namespace Rendario.AutoStar.Tasks.EnergyFilter.Tests
{
    public class EnergyFilterTaskTests
    {
        [Fact]
        public unsafe void DisposingTheTaskReleasesTheNativeTask()
        {
            var task = new AdjustZeroLossPeakTask(null);

            task.Dispose();

            Assert.Throws<ObjectDisposedException>(() => task.Execute());
        }
    }
}
