// Stands in for the mill mode parameter of a pattern list of the xT server: whether its patterns are patterned one
// after the other (serial) or all together (parallel).
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class MillModeParameterObject : EnumParameterObject<enParameterMillMode>, ParameterMillMode
    {
        public MillModeParameterObject() : base(enParameterMillMode.Serial)
        {
        }

        enParameterType IParameterMillMode.GetType() => throw new NotSupportedException();
    }
}
