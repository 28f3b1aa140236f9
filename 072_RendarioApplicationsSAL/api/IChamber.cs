// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by Chamber.</summary>
    public interface IChamber
    {
        IPump Pump { get; }
        IVent Vent { get; }
        VacuumState ChamberState { get; }
    }
}
