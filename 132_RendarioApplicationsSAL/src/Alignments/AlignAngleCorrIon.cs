/*
 * Exposes one float control item, addressed by objectName in the session, as IAlignAngleCorrIon
 * without adding behaviour to its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IAlignAngleCorrIon" />
    /// <seealso cref="ObjectModelControlItemFloat" />
    class AlignAngleCorrIon : ObjectModelControlItemFloat, IAlignAngleCorrIon
    {
        public AlignAngleCorrIon(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
