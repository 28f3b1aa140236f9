// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using System.Collections.Generic;
using InstrumentVacuumGauge = Rendario.XT.Instrument.gen.VacuumGauge;
using IInstrumentVacuumGauge = Rendario.XT.Instrument.gen.IVacuumGauge;
using InstrumentGaugeState = Rendario.XT.Instrument.gen.VacuumGaugeState;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ServiceViewElement, Igp, RotaryPump, Tmp, VacuumOnOffDevice, VacuumPressureGauge, VacuumValve.</summary>
    public interface IServiceViewElement
    {
        string Name { get; }
    }
}
