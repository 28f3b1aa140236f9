// Stands in for StageRestrictionLimits of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("704BBD89-F5E1-42DA-9296-539EA69BA3B7")]
    [CoClass(typeof(StageRestrictionLimitsClass))]
    public interface StageRestrictionLimits : IStageRestrictionLimits, IStageRestrictionLimitsEvents_Event
    {
        string[] AvailableRestrictions { get; }
    }
}
