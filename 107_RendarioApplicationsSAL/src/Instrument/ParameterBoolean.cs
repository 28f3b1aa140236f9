/*
 * Exposes ObjectModelParameterBoolean as IParameterBoolean; the constructor only forwards session
 * information and object name to the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;


namespace Rendario.Applications.SAL.Instrument
{
    internal class ParameterBoolean : ObjectModelParameterBoolean, IParameterBoolean
    {
        public ParameterBoolean(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
