/*
 * Exposes ObjectModelControlItemStringState as IControlStringState; the constructor only forwards
 * session information and object name.
 */
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Instrument
{
    internal class ControlStringState : ObjectModelControlItemStringState, IControlStringState
    {
        public ControlStringState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
