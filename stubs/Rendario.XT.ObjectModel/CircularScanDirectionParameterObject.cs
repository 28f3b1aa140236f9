// Stands in for the scan direction parameter of a circle pattern of the xT server.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class CircularScanDirectionParameterObject : EnumParameterObject<enParameterCircularScanDirection>, ParameterCircularScanDirection
    {
        public CircularScanDirectionParameterObject() : base(enParameterCircularScanDirection.Clockwise)
        {
        }

        enParameterType IParameterCircularScanDirection.GetType() => throw new NotSupportedException();
    }
}
