/*
 * Reports gas needle positions as unsupported: IsAvailable is always false, and
 * GetGasNeedlePositions throws NotSupportedException for every file name, so a false IsAvailable
 * tells callers that the lookup will throw.
 */
using System;

namespace Rendario.Applications.SAL.Patterning
{
    internal class GasNeedlePosition : IGasNeedlePosition
    {
        private readonly PatterningInterfacesProvider patterningInterfacesProvider;
        public GasNeedlePosition(PatterningInterfacesProvider patterningInterfacesProvider)
        {
            this.patterningInterfacesProvider = patterningInterfacesProvider;
        }

        public bool IsAvailable => false;

        public string[] GetGasNeedlePositions(string applicationFileName)
        {
            throw new NotSupportedException("Gas needle positions are not supported.");
        }
    }
}
