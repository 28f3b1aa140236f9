// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.InteropServices;
using XtSlicerAxisState = Rendario.XT.Instrument.gen.SlicerAxisState;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by Slicer.</summary>
    public interface ISlicer
    {
        ISlicerFeedAxis Feed { get; }
        ISlicerKnifeAxis Knife { get; }
    }
}
