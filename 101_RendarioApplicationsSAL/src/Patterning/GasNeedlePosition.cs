/*
 * Implements the gas needle position interface with IsAvailable always false, keeping the
 * patterning interfaces provider it is given in a read-only field.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    class GasNeedlePosition : IGasNeedlePosition
    {
        private readonly Rendario.Applications.SAL.Patterning.PatterningInterfacesProvider patterningInterfacesProvider;

        public GasNeedlePosition(PatterningInterfacesProvider patterningInterfacesProvider)
        {
            this.patterningInterfacesProvider = patterningInterfacesProvider;
        }

        public bool IsAvailable => false;
    }
}
