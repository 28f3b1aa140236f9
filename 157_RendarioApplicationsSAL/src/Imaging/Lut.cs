/*
 * Exposes the digital lookup-table settings of the object model under SAL names: gain maps to
 * DigitalContrast and offset to DigitalBrightness, and gamma keeps its name.
 */
using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Imaging
{
    class Lut : ILut
    {
        private ILUT lut;

        public Lut(ILUT lut)
        {
            this.lut = lut;
        }

        public bool IsDefaultPreset
        {
            // Exact comparisons against the values Reset writes (gamma 1.0, gain 1.0, offset 0).
            get { return (this.DigitalGamma == 1.0 && DigitalGain == 1.0 && this.DigitalOffset == 0); }
        }

        /// <summary>
        /// Writes the same three values that IsDefaultPreset tests.
        /// </summary>
        public void Reset()
        {
            this.DigitalGamma = 1.0;
            this.DigitalGain = 1.0;
            this.DigitalOffset = 0.0;
        }

        public double DigitalGain
        {
            get { return this.lut.DigitalContrast.Value; }
            set { this.lut.DigitalContrast.Value = value; }
        }

        public double DigitalGamma
        {
            get { return this.lut.DigitalGamma.Value; }
            set { this.lut.DigitalGamma.Value = value; }
        }

        public double DigitalOffset
        {
            get { return this.lut.DigitalBrightness.Value; }
            set { this.lut.DigitalBrightness.Value = value; }
        }
    }
}
