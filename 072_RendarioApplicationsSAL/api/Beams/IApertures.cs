// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Types;
using Rendario.XT.Instrument.gen;
using System;
using System.Collections.Generic;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public interface IApertures
    {
        int Count { get; }
        int GetApertureIndexByBeamCurrent(Current beamCurrent);
        int SelectedIndex { get; set; }
        bool GetApertureAvailabilityByIndex(int apertureIndex);
    }
}
