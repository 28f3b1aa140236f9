/*
 * Exposes the integer control item at objectName in the session as IMagnificationFilterIndex,
 * adding nothing to its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IMagnificationFilterIndex" />
    /// <seealso cref="ObjectModelControlItemInteger" />
    class MagnificationFilterIndex : ObjectModelControlItemInteger, IMagnificationFilterIndex
    {
        public MagnificationFilterIndex(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
