/*
 * Boolean object-model parameter behind ISafeStageMoves; the constructor only forwards the session
 * and object name to the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
    internal class SafeStageMoves : ObjectModelParameterBoolean, ISafeStageMoves
    {
        public SafeStageMoves( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
