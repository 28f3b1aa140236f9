/*
 * Pins the exact text that PhasePlateActivationTaskResultEventArgs.ToString gives for a fully
 * filled result, with numbers formatted under the invariant culture.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace Rendario.AutoStar.Tasks.AutoCtf.Tests
{
    public class PhasePlateActivationTests
    {
        [Fact]
        public void ResultEventTextListsEveryResultValueInOrder()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // The previous culture is restored in finally, so a failed assert does not leave this
            // thread on the invariant culture for later tests.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var result = new PhasePlateActivationTaskResult
                {
                    Defocus = 1E-07,
                    Astigmatism = 2.5,
                    AstigmatismOrientation = -0.5,
                    AstigmatismFitError = 0.01,
                    PhaseShift = 1.57,
                    PhaseShiftTime = 30,
                    IsReliable = true,
                    Iteration = 3
                };

                // 1e-7 is written as 1E-07 under invariant formatting, and IsReliable prints as
                // True.
                Assert.Equal(
                    "{ Result = { Defocus = 1E-07, Astigmatism = 2.5, AstigmatismOrientation = -0.5, AstigmatismFitError = 0.01, " +
                    "PhaseShift = 1.57, PhaseShiftTime = 30, IsReliable = True, Iteration = 3 } }",
                    new PhasePlateActivationTaskResultEventArgs(result).ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
