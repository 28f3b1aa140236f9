/*
 * Adapts an instrument LUT to ILut by exposing gain, gamma and offset as doubles that are read
 * from and written to the LUT's float control items. Reset and IsDefaultPreset share one default
 * triple: gamma 1, gain 1, offset 0.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Getters;

namespace Rendario.Applications.SAL.Imaging
{
    internal class Lut : ILut
    {
        private xTInstrument.ILUT lut;

        public Lut(xTInstrument.ILUT lut)
        {
            this.lut = lut;
        }

        public bool IsDefaultPreset
        {
            get
            {
                // Uses exact equality, so a gamma of 1.0001 counts as non-default.
                return this.DigitalGamma == 1 && this.DigitalGain == 1 && this.DigitalOffset == 0;
            }
        }

        public void Reset()
        {
            this.DigitalGamma = 1;
            this.DigitalGain = 1;
            this.DigitalOffset = 0;
        }

        /// <summary>
        /// Gain is stored in the LUT's contrast control, and the direct cast throws if that control
        /// isn't a float item.
        /// </summary>
        public double DigitalGain
        {
            get
            {
                return ((global::Common.IControlItemFloat)this.lut.DigitalContrast).Value;
            }
            set
            {
                ((global::Common.IControlItemFloat)this.lut.DigitalContrast).Value = value;
            }
        }

        public double DigitalGamma
        {
            get
            {
                return ((global::Common.IControlItemFloat)this.lut.DigitalGamma).Value;
            }
            set
            {
                ((global::Common.IControlItemFloat)this.lut.DigitalGamma).Value = value;
            }
        }

        /// <summary>
        /// Offset is stored in the LUT's brightness control.
        /// </summary>
        public double DigitalOffset
        {
            get
            {
                return ((global::Common.IControlItemFloat)this.lut.DigitalBrightness).Value;
            }
            set
            {
                ((global::Common.IControlItemFloat)this.lut.DigitalBrightness).Value = value;
            }
        }
    }
}
