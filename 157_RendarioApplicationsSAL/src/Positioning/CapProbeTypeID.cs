/*
 * String-state object-model control item behind ICapProbeTypeID; the constructor only passes the
 * session and object name to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CapProbeTypeID : ObjectModelControlItemStringState, ICapProbeTypeID
    {
        public CapProbeTypeID( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
