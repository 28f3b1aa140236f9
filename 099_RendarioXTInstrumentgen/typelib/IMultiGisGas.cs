// Stands in for IMultiGisGas of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IMultiGisGas
    {
        string Name { get; }

        int Index { get; }

        double Uptime { get; }

        MultiGisGasState State { get; }

        bool PhysicallyPresent { get; }

        double DutyCycle { get; set; }

        void On();

        void Off();

        MultiGisGasState WaitForState(MultiGisGasState State, int TimeOut);

        double get_ActualTemperature(MultiGisGasHeaters HeaterSelect);

        double get_TargetTemperature(MultiGisGasHeaters HeaterSelect);

        void set_TargetTemperature(MultiGisGasHeaters HeaterSelect, double Temperature);
    }
}
