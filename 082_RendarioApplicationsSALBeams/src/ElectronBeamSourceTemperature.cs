/*
 * Exposes a named object-model float parameter of type Temperature as
 * IElectronBeamSourceTemperature; the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceTemperature: ObjectModelParameterFloat<Temperature>, IElectronBeamSourceTemperature
    {
        public ElectronBeamSourceTemperature(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
