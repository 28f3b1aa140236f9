/*
 * Exposes a named object-model float parameter of type Current as
 * IElectronBeamSourceCoulombTubeCurrent; the constructor only forwards the session and object
 * name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceCoulombTubeCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceCoulombTubeCurrent
    {
        public ElectronBeamSourceCoulombTubeCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
