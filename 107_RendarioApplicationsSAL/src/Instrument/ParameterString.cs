/*
 * Exposes ObjectModelParameterString as IParameterString; the constructor only forwards session
 * information and object name to the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;


namespace Rendario.Applications.SAL.Instrument
{
    internal class ParameterString : ObjectModelParameterString, IParameterString
    {
        public ParameterString(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
