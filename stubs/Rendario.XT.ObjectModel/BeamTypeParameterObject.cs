// Stands in for the beam parameter of a pattern of the xT server: the beam that patterns it, the ion beam unless it
// is told otherwise.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class BeamTypeParameterObject : EnumParameterObject<enDBBeamType>, ParameterDBBeamType
    {
        public BeamTypeParameterObject() : base(enDBBeamType.DBT_ION)
        {
        }

        enParameterType IParameterDBBeamType.GetType() => throw new NotSupportedException();
    }
}
