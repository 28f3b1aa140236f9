// Stands in for IMultiGisGases of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IMultiGisGases
    {
        string[] GasNames { get; }

        string[] GasApplications { get; }

        string GasApplication { get; set; }

        MultiGisGasesState State { get; }

        IMultiGisGas get_ItemByName(string Name);

        string[] GetGasesInApplication(string Application);

        void Inject();

        void Stop();

        MultiGisGasesState WaitForState(MultiGisGasesState State, int TimeOut);
    }
}
