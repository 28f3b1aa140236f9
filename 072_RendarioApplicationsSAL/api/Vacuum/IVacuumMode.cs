// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the class that implements it, as the files there name the object model's interface of the same name in full.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    public interface IVacuumMode
    {
        IList<VacuumMode> AvailableStates { get; }
        bool IsControllable { get; }
        VacuumMode TargetValue { get; set; }
    }
}
