/*
 * Exposes one float control item, addressed by objectName in the session, as IOrthoAngleCorrIon
 * without adding behaviour to its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IOrthoAngleCorrIon" />
    /// <seealso cref="ObjectModelControlItemFloat" />
    class OrthoAngleCorrIon : ObjectModelControlItemFloat, IOrthoAngleCorrIon
    {
        public OrthoAngleCorrIon(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
