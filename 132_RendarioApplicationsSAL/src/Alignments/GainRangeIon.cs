/*
 * Exposes the integer control item at objectName in the session as IGainRangeIon, adding nothing
 * to its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IGainRangeIon" />
    /// <seealso cref="ObjectModelControlItemInteger" />
    class GainRangeIon : ObjectModelControlItemInteger, IGainRangeIon
    {
        public GainRangeIon(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
