// Stands in for SpecimenShapeStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("73E99D74-ED9B-4C68-96C5-4D81AC5EB491")]
    [CoClass(typeof(SpecimenShapeStateControlClass))]
    public interface SpecimenShapeStateControl : ISpecimenShapeStateControl, ISpecimenShapeStateControlEvents_Event, Rendario.XT.Common.gen.IControlItem, _ISpecimenShapeStateControlTest
    {
    }
}
