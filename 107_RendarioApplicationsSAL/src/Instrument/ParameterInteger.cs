/*
 * Exposes ObjectModelParameterInteger as IParameterInteger; the constructor only forwards session
 * information and object name to the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;


namespace Rendario.Applications.SAL.Instrument
{
    internal class ParameterInteger : ObjectModelParameterInteger, IParameterInteger
    {
        public ParameterInteger(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
