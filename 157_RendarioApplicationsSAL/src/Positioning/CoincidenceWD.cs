/*
 * Float control item carrying a Length, behind ICoincidenceWD; the base class does the work, given
 * the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CoincidenceWD : ObjectModelControlItemFloat<Length>, ICoincidenceWD
    {
        public CoincidenceWD( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
