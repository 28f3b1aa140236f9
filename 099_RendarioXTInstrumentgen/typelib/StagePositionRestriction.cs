// Stands in for StagePositionRestriction of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("843AED88-2091-40D5-8869-D46A82D0553B")]
    [CoClass(typeof(StagePositionRestrictionClass))]
    public interface StagePositionRestriction : IStagePositionRestriction, IStagePositionRestrictionEvents_Event
    {
    }
}
