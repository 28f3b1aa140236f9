/*
 * Checks that a disposed CenterBeamTask refuses Execute, and that its settings stay readable while
 * the task lives and can be disposed again after it.
 */
using System;
using Xunit;

namespace Rendario.AutoStar.Tasks.Apm.Tests
{
    public class CenterBeamTaskTests
    {
        [Fact]
        public void DisposingTheTaskReleasesTheNativeTask()
        {
            var task = new CenterBeamTask();
            // A handler is attached first, so disposal is exercised with a subscriber present.
            task.ImageAcquired += (sender, e) => { };

            task.Dispose();

            Assert.Throws<ObjectDisposedException>(() => task.Execute());
        }

        [Fact]
        public void TaskHandsOutItsSettingsAndFreesThemOnDispose()
        {
            var task = new CenterBeamTask();
            task.Settings.UseAlignBeamShift = true;
            Assert.True(task.Settings.UseAlignBeamShift);

            task.Dispose();

            // A second Dispose, as by a caller after the owner, frees nothing twice.
            task.Settings.Dispose();
        }
    }
}
