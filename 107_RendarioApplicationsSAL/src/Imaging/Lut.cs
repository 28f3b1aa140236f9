/*
 * Holds digital gain, offset and gamma as settable values that start at the neutral preset of gain
 * 1, offset 0 and gamma 1; Reset restores that preset.
 */
using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common;

namespace Rendario.Applications.SAL.Imaging
{
    public class Lut : ILut
    {
        /// <inheritdoc />
        public double DigitalGain { get; set;} = 1;

        /// <inheritdoc />
        public double DigitalOffset { get; set; }

        /// <inheritdoc />
        public double DigitalGamma { get; set; } = 1;

        /// <inheritdoc />
        public bool IsDefaultPreset
        {
            // Exact comparison, so a gain of 1.0000001 is not the default.
            get { return DigitalGamma == 1 && DigitalGain == 1 && DigitalOffset == 0; }
        }

        /// <inheritdoc />
        public void Reset()
        {
            DigitalGamma = 1;
            DigitalGain = 1;
            DigitalOffset = 0;
        }
    }
}
