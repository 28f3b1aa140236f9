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

        public RiplTransforms Transforms { get; } = new RiplTransforms();

        public RiplFourier Fourier { get; } = new RiplFourier();

        public RiplComplex Complex { get; } = new RiplComplex();

        /// <summary>
        /// How a rebin combines the pixels of a block.
        /// </summary>
        public enum RebinMode
        {
            Average,
            Sum
        }

        /// <summary>
        /// Which neighbours join a pixel to a region: the 4 sharing an edge or all 8 around it.
        /// </summary>
        public enum Connectedness
        {
            FourConnected,
            EightConnected
        }

        /// <summary>
        /// A local maximum of an image: its position and value.
        /// </summary>
        public class Peak
        {
            public Peak(System.Drawing.PointF position, double value)
            {
                Position = position;
                Value = value;
            }

            public System.Drawing.PointF Position { get; }

            public double Value { get; }
        }

        public void Dispose()
        {
        }
    }
}
