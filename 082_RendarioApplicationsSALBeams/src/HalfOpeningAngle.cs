/*
 * Exposes a named object-model float parameter of type Angle as IHalfOpeningAngle; the constructor
 * only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class HalfOpeningAngle : ObjectModelParameterFloat<Angle>, IHalfOpeningAngle
    {
        public HalfOpeningAngle(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
