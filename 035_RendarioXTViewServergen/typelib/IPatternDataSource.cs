// Stands in for IPatternDataSource of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    public interface IPatternDataSource
    {
        IPatternApplications PatternApplications { get; }
        Rendario.XT.Instrument.gen.PatternEngine PatternEngine { get; }
        IPatternFactoryEx PatternFactory { get; }
        IPatternListEx PatternList { get; }
    }
}
