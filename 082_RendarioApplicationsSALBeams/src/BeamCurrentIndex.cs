/*
 * Exposes a named integer control item as IBeamCurrentIndex; the constructor only forwards the
 * session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    class BeamCurrentIndex : ObjectModelControlItemInteger, IBeamCurrentIndex
    {
        public BeamCurrentIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
