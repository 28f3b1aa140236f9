// Stands in for IMultiGisNozzle2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IMultiGisNozzle2 : IMultiGisNozzle
    {
        string CurrentNozzlePosition { get; }

        IEnumerable GetNozzlePositions();

        void InsertToNozzlePosition(string PositionName);

        void SaveNozzlePosition(string PositionName);
    }
}
