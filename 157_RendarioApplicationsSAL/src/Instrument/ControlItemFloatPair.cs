/*
 * Exposes a two-value float control item. The two extra strings name the pair's components, and
 * InstrumentFunctionGroup passes "First" and "Second" for them.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Instrument
{
    class ControlItemFloatPair : ObjectModelControlItemFloatPair, OM.IControlItemFloatPair
    {
        public ControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string first, string second) : base(sessionInfo, objectName, first, second) { }

        public ControlItemFloatPair(object objectModelObject, string objectName, string first, string second) : base(objectModelObject, objectName, first, second) { }
    }
}
