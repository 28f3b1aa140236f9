// Stands in for IParameterTable1D1D of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IParameterTable1D1D
    {
        void GetEntry(int index, out double inputValue, out double outputValue);

        void GetIndex(ref double inputValue, ref int index);

        void GetLimits(out double outputValueMin, out double outputValueMax);

        void SetOutputValue(int index, double outputValue);
    }
}
