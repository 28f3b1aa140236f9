// Stands in for PatternPoints of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("3EAF738F-8338-4FD6-AA86-5D567BCF20CD")]
    [CoClass(typeof(PatternPointsClass))]
    public interface PatternPoints : IPatternPoints, IPatternPointsEvents_Event
    {
    }
}
