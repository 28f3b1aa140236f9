/*
 * Exposes ObjectModelControlItemInteger as IControlItemInteger; the constructor passes session
 * information and object name to the base unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;


namespace Rendario.Applications.SAL.Instrument
{
    internal class ControlItemInteger : ObjectModelControlItemInteger, IControlItemInteger
    {
        public ControlItemInteger(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
