/*
 * Checks how SumSpectrumPerPhase builds one summed spectrum per phase from scored spectra, keeping
 * only the best-scoring ones.
 */
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Xunit;

namespace Nano.SpectrumProcessing.Types.Tests
{
    public class SumSpectrumPerPhaseTests
    {
        private static Spectrum Flat(long countsPerChannel) => new Spectrum(Enumerable.Repeat(countsPerChannel, 10).ToArray(), 15, 0.01, 0.13, 0, 1, 1, 0);

        [Fact]
        public void OnlyTheBestScoringBinsHoldingHalfTheCountsAreSummedPerPhase()
        {
            using (var sums = new SumSpectrumPerPhase<string>(new SystemConfiguration(" SEM  1 ", "EDS", 15), 0, 1, 10))
            {
                var poorMatch = Flat(100);
                var goodMatch = Flat(300);
                // The quartz totals are 1000, 3000 and 10 counts, 4010 in all. Taken in order of
                // best score, 0.96 and then 0.95 already hold 3010, which is more than half. So
                // the 0.05 spectrum is left out, and each channel sums to 1 + 300 = 301.
                sums.AddSpectrumToSum("quartz", poorMatch, 0.05);
                sums.AddSpectrumToSum("quartz", goodMatch, 0.95);
                sums.AddSpectrumToSum("quartz", Flat(1), 0.96);
                sums.AddSpectrumToSum("calcite", Flat(7), 0.5);

                var result = sums.SumSpectraPerMineral;

                Assert.Equal(Enumerable.Repeat(301L, 10), result["quartz"].ChannelCounts);
                Assert.Equal(3010, result["quartz"].TotalCounts);
                // The system name is expected to come back trimmed, with its inner spaces
                // collapsed.
                Assert.Equal("SEM 1", result["quartz"].AcquisitionSystem);
                // Summing must not change the input spectra.
                Assert.Equal(Enumerable.Repeat(300L, 10), goodMatch.ChannelCounts);
                Assert.Equal(70, result["calcite"].TotalCounts);
            }
        }
    }
}
