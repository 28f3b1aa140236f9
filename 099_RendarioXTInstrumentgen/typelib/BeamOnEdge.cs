// Stands in for BeamOnEdge of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("396CB32E-DA83-455F-809D-533A146381A4")]
    [CoClass(typeof(BeamOnEdgeClass))]
    public interface BeamOnEdge : IBeamOnEdge, IBeamOnEdgeEvents_Event
    {
    }
}
