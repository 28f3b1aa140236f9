/*
 * Exposes ObjectModelParameterFloatPair as IParameterFloatPair; the constructor only forwards
 * session information and object name to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using System.Windows;

namespace Rendario.Applications.SAL.Instrument
{
    internal class ParameterFloatPair : ObjectModelParameterFloatPair, IParameterFloatPair
    {
        public ParameterFloatPair(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
