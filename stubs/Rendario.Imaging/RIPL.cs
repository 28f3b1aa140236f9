// Stand-in for RIPL, the outside imaging library's image-processing entry point: its operation groups, each returning new images.
using System;

namespace Rendario.Imaging
{
    public class RIPL : IDisposable
    {
        public RiplGeometric Geometric { get; } = new RiplGeometric();

        public RiplBasic Basic { get; } = new RiplBasic();

        public RiplMorphology Morphology { get; } = new RiplMorphology();

        public RiplConversions Conversions { get; } = new RiplConversions();

        public RiplStatistics Statistics { get; } = new RiplStatistics();

        public RiplFilters Filters { get; } = new RiplFilters();

        public RiplNoise Noise { get; } = new RiplNoise();

        public void Dispose()
        {
        }
    }
}
