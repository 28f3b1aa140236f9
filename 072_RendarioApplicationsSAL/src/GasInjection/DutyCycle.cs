/*
 * Exposes the duty cycle of a multi-GIS gas object as a Percent, built from the raw value with
 * PercentType.Fraction, and passes assigned values straight back to that object.
 */
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class DutyCycle : IDutyCycle, IIsAvailable
    {
        private readonly IMultiGisGas multigisGas;

        public DutyCycle(IMultiGisGas multigisGas)
        {
            this.multigisGas = multigisGas;
        }

        public Common.Quantities.Percent Value
        {
            get
            {
                return new Common.Quantities.Percent(multigisGas.DutyCycle, Rendario.Common.Quantities.PercentType.Fraction);
            }
            set
            {
                multigisGas.DutyCycle = value;
            }
        }

        /// <summary>
        /// Fixed to true; the gas object is never queried.
        /// </summary>
        public bool IsAvailable { get { return true; } }
    }
}
