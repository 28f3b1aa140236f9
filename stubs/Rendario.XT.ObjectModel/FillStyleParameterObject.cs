// Stands in for the fill style parameter of a rectangle or circle pattern of the xT server.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class FillStyleParameterObject : EnumParameterObject<enParameterFillStyle>, ParameterFillStyle
    {
        public FillStyleParameterObject() : base(enParameterFillStyle.enFillIn)
        {
        }

        enParameterType IParameterFillStyle.GetType() => throw new NotSupportedException();
    }
}
