/*
 * Adapts an instrument LUT object to ILut by reading and writing its digital contrast, gamma and
 * brightness parameters directly, with no cached state. The names differ between the two sides:
 * DigitalGain maps to the contrast parameter and DigitalOffset maps to the brightness parameter.
 */
using Rendario.XT.Common.gen;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    class Lut : ILut
    {
        ILUT lut;

        public Lut(ILUT lut)
        {
            this.lut = lut;
        }

        public bool IsDefaultPreset
        {
            get
            {
                // This is an exact floating-point comparison, so a gamma read back as 1.0000001
                // counts as not default.
                return this.DigitalGamma == 1
                    && this.DigitalGain == 1
                    && this.DigitalOffset == 0;
            }
        }
        
        public void Reset()
        {
            // These are three separate parameter writes; if a later one throws, the earlier ones
            // stay applied.
            this.DigitalGamma = 1;
            this.DigitalGain = 1;
            this.DigitalOffset = 0;
        }

        public double DigitalGain
        {
            get
            {
                return lut.DigitalContrast.Value;
            }
            set
            {
                lut.DigitalContrast.Value = value;
            }
        }

        public double DigitalGamma
        {
            get
            {
                return lut.DigitalGamma.Value;
            }
            set
            {
                lut.DigitalGamma.Value = value;
            }
        }

        public double DigitalOffset
        {
            get
            {
                return lut.DigitalBrightness.Value;
            }
            set
            {
                lut.DigitalBrightness.Value = value;
            }
        }
    }
}
